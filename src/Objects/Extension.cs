/*
 * Extension part of a name: adds a choice, defaulting to the original, between keeping the file's
 * own extension and using the part's Text.
 */
namespace RenameDLL.Objects
{
    public class Extension : PropertyBase
    {
        public enum ExtensionProperties { ORIGINAL_EXTENSION, SPECIFIED_EXTENSION };
        protected ExtensionProperties _extensionProperties;

        public Extension()
        {
            _extensionProperties = ExtensionProperties.ORIGINAL_EXTENSION;
        }

        public ExtensionProperties ExtensionSettings
        {
            get { return _extensionProperties; }
            set { _extensionProperties = value; }
        }
    }
}
