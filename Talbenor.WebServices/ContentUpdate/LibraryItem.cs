using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using Talbenor.Common.Tools;

namespace Talbenor.WebServices.ContentUpdate
{
    

    [GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://admin.contentlibrary.example/")]
    public class LibraryItem
    {

        private string pField;

        private long fField;

        private string cField;

        public string P
        {
            get
            {
                return this.pField;
            }
            set
            {
                this.pField = value;
            }
        }

        public long F
        {
            get
            {
                return this.fField;
            }
            set
            {
                this.fField = value;
            }
        }

        public string C
        {
            get
            {
                return this.cField;
            }
            set
            {
                this.cField = value;
            }
        }
    }

    
}
