/*
 * Text placed after the filename and before a trailing number.
 */
namespace RenameDLL.Objects
{
    public class Seperator : PropertyBase
    {
        public Seperator()
        {
        }
    }
}
