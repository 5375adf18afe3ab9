/*
 * Numbering part of a name. StartFrom is the number for the first file, and Padding sets the
 * minimum width and fill characters. InsertParameterBeforePrefix moves the number ahead of the
 * prefix instead of after the separator.
 */
namespace RenameDLL.Objects
{
    public class Parameter : PropertyBase
    {
        protected int _startFrom;
        protected string _padding;
        protected bool _insertParameterBeforePrefix;

        public Parameter()
        {
            _startFrom = 0;
            _padding = "";
            _insertParameterBeforePrefix = false;
        }

        public int StartFrom
        {
            get { return _startFrom; }
            set { _startFrom = value; }
        }

        public string Padding
        {
            get { return _padding; }
            set { _padding = value; }
        }

        public bool InsertParameterBeforePrefix
        {
            get { return _insertParameterBeforePrefix; }
            set { _insertParameterBeforePrefix = value; }
        }
    }
}
