/*
 * XmlTextWriter that leaves out the xmlns:xsd and xmlns:xsi declarations and any attribute in the
 * XMLSchema-instance namespace. The ignorar field links the three overrides: WriteStartAttribute
 * sets it, WriteString discards the attribute's value while it is set, and WriteEndAttribute
 * clears it instead of closing an attribute that was never opened.
 */
using System.Text;
using System.Xml;

namespace ElneRia.Utils
{
    public class XmlTextWriterFormatado : XmlTextWriter
    {
        bool ignorar;

        public XmlTextWriterFormatado(System.IO.TextWriter w) : base(w) { }

        public XmlTextWriterFormatado(System.IO.Stream w, Encoding encoding) : base(w, encoding) { }

        public XmlTextWriterFormatado(string filename, Encoding encoding) : base(filename, encoding) { }


        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            if ((prefix == "xmlns" && (localName == "xsd" || localName == "xsi")) || (ns == "http://www.w3.org/2001/XMLSchema-instance"))
            {
                ignorar = true;
            }
            else
            {
                base.WriteStartAttribute(prefix, localName, ns);
            }
        }

        public override void WriteString(string text)
        {
            if (ignorar)
                return;

            base.WriteString(text);
        }

        public override void WriteEndAttribute()
        {
            if (ignorar)
                ignorar = false;
            else
                base.WriteEndAttribute();
        }
    }
}
