/*
 * Prefix part; uses only the Include and Text it inherits.
 */
namespace RenameDLL.Objects
{
    public class Prefix : PropertyBase
    {
        public Prefix()
        {
        }
    }
}
