/*
 * Holds one word's definition and the name of its source dictionary as three plain string
 * properties; the constructor sets them, and the formatter reads them.
 */
namespace Talbenor.WebServices.Domain
{
    /// <summary>
    /// One definition of a word, with the name of the dictionary it comes from.
    /// </summary>
    public class DictionaryItem
    {
        private string _DictionaryName;

        public string DictionaryName
        {
            get { return _DictionaryName; }
            set { _DictionaryName = value; }
        }
        private string _Definition;

        public string Definition
        {
            get { return _Definition; }
            set { _Definition = value; }
        }
        private string _Word;

        public string Word
        {
            get { return _Word; }
            set { _Word = value; }
        }

        /// <summary>
        /// All three parameters are strings, so swapped arguments still compile. Nothing is
        /// checked, so null values are stored as given.
        /// </summary>
        public DictionaryItem(string DictionaryName, string Definition, string Word)
        {
            this.DictionaryName = DictionaryName;
            this.Definition = Definition;
            this.Word = Word;
        }
    }
}
