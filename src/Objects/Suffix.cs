/*
 * Text placed after the number and before the extension.
 */
namespace RenameDLL.Objects
{
    public class Suffix : PropertyBase
    {
        public Suffix()
        {
        }
    }
}
