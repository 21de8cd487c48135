/*
 * Define sends one word to the dictionary service, blocks until the reply arrives, and returns the
 * reply deserialized into a WordDefinition. The three classes below it give the reply's shape to
 * the XmlSerializer. A WordDefinition holds an array of Definition, and each Definition carries
 * the word, the dictionary it came from and the definition text.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Talbenor.Common.Configuration;

namespace Talbenor.WebServices.Dictionary
{
    /// <summary>
    /// SOAP client of the dictionary service; its address comes from the DictionaryURL setting.
    /// </summary>
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "DictServiceSoap", Namespace = "http://library.example/webservices/")]
    public class DictService : SoapHttpClientProtocol
    {
        public DictService()
        {
            this.Url = Config.DictionaryURL;
        }

        /// <summary>
        /// An unknown word gives a WordDefinition with no definitions.
        /// </summary>
        [SoapDocumentMethodAttribute("http://library.example/webservices/Define", RequestNamespace = "http://library.example/webservices/", ResponseNamespace = "http://library.example/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public WordDefinition Define(string word)
        {
            // Blocks the calling thread; a SOAP fault or a network failure is thrown here.
            object[] results = this.Invoke("Define", new object[] { word });
            return ((WordDefinition)(results[0]));
        }
    }

    /// <summary>
    /// The namespace must match the service's, or the serializer leaves the reply's elements
    /// unmapped.
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://library.example/webservices/")]
    public class WordDefinition
    {
        /// <summary>
        /// The XmlSerializer leaves this null when the reply has no Definitions element.
        /// </summary>
        public Definition[] Definitions { get; set; }
    }

    [XmlTypeAttribute(Namespace = "http://library.example/webservices/")]
    public class Definition
    {
        public string Word { get; set; }

        public Dictionary Dictionary { get; set; }

        /// <summary>
        /// A string holding the text itself, despite sharing its name with the WordDefinition
        /// class.
        /// </summary>
        public string WordDefinition { get; set; }
    }

    [XmlTypeAttribute(Namespace = "http://library.example/webservices/")]
    public class Dictionary
    {
        public string Name { get; set; }
    }
}
