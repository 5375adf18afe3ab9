/*
 * Base for the name parts: a switch for whether Criterias.Process emits the part, and its text,
 * starting off and empty.
 */
namespace RenameDLL.Objects
{
    public class PropertyBase
    {
        protected bool _include;
        protected string _text;

        public PropertyBase()
        {
            _include = false;
            _text = "";
        }

        public bool Include
        {
            get { return _include; }
            set { _include = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

    }
}
