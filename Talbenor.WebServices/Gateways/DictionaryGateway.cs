/*
 * Looks a word up through the DictService client and flattens each returned definition into a
 * DictionaryItem.
 */
using System.Collections.Generic;
using System.Web;

using Talbenor.Common.Tools;
using Talbenor.WebServices.Dictionary;
using Talbenor.WebServices.Domain;

namespace Talbenor.WebServices.Gateways
{
    public class DictionaryGateway
    {
        public static List<DictionaryItem> GetDictionaryResults(string Word)
        {

            // Returns null when offline, unlike the other outcomes, which all return a list.
            if (!OnLineCheck.IsOnline())
                return null;

            

            List<DictionaryItem> DIs = new List<DictionaryItem>();

            // An empty word or a null result gives an empty list; any exception gives a list
            // holding one item whose message asks the user to go online and whose third argument
            // is "Error".
            try
            {
                // Check for Null or Empty
                if (!string.IsNullOrEmpty(Word))
                {

                    Talbenor.WebServices.Dictionary.DictService ds = new Talbenor.WebServices.Dictionary.DictService();

                    Talbenor.WebServices.Dictionary.WordDefinition wd = ds.Define(Word);
                    if (wd != null)
                    {
                        foreach (Definition di in wd .Definitions)
                        {
                            DIs.Add(new DictionaryItem(di.Dictionary.Name,di.WordDefinition,di.Word ));

                        }
                    }
                }
            }
            catch
            {
                DIs.Add (new DictionaryItem("", "Unable to connect to Dictionary server online. Make sure you're online.", "Error"));
            }
            
            return DIs;
        }
    }
}
