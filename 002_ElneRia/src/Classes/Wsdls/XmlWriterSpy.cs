/*
 * Tees an XmlWriter: every write call goes first to the wrapped writer and then to a second writer
 * that renders into an in-memory StringWriter, and Xml returns the text gathered so far. Only the
 * wrapped writer answers WriteState and LookupPrefix, so state and namespace handling follow the
 * real message while the copy just mirrors calls. Document-start calls are not mirrored and the
 * copy omits the XML declaration, so Xml holds bare element markup.
 */
using System.IO;
using System.Xml;

namespace ElneRia.Classes.Wsdls
{
    /// <summary>
    /// Passes everything to the SOAP message writer and keeps a copy of the same XML, so the
    /// clients can show the last request they sent.
    /// </summary>
    public class XmlWriterSpy : XmlWriter
    {
        /// <summary>
        /// The writer the caller really writes to. It gets each call before the copy, so if it
        /// throws, the copy never receives that call.
        /// </summary>
        private readonly XmlWriter escritor;
        private readonly XmlWriter copia;
        /// <summary>
        /// Collects everything copia renders and is never cleared. A spy used for several messages
        /// therefore returns the earlier text ahead of the later.
        /// </summary>
        private readonly StringWriter texto = new StringWriter();

        public XmlWriterSpy(XmlWriter escritor)
        {
            this.escritor = escritor;
            // ConformanceLevel.Auto lets the copy accept a fragment with no document start, which
            // matters because WriteStartDocument is never forwarded to it.
            copia = XmlWriter.Create(texto, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Auto });
        }

        public string Xml
        {
            get
            {
                // XmlWriter buffers its output, so copia is flushed before texto is read. Without
                // this, the last nodes written could be missing from the returned string.
                copia.Flush();
                return texto.ToString();
            }
        }

        /// <summary>
        /// Only the real writer's state is reported; copia's state is never consulted, even though
        /// it has seen the same calls apart from the document start.
        /// </summary>
        public override WriteState WriteState => escritor.WriteState;
        public override void Flush() { escritor.Flush(); copia.Flush(); }
        /// <summary>
        /// Prefix lookup is answered by the real writer alone, since that is the writer whose
        /// namespace scopes shape the sent message.
        /// </summary>
        public override string LookupPrefix(string ns) => escritor.LookupPrefix(ns);
        public override void WriteBase64(byte[] buffer, int index, int count) { escritor.WriteBase64(buffer, index, count); copia.WriteBase64(buffer, index, count); }
        public override void WriteCData(string text) { escritor.WriteCData(text); copia.WriteCData(text); }
        public override void WriteCharEntity(char ch) { escritor.WriteCharEntity(ch); copia.WriteCharEntity(ch); }
        public override void WriteChars(char[] buffer, int index, int count) { escritor.WriteChars(buffer, index, count); copia.WriteChars(buffer, index, count); }
        public override void WriteComment(string text) { escritor.WriteComment(text); copia.WriteComment(text); }
        public override void WriteDocType(string name, string pubid, string sysid, string subset) { escritor.WriteDocType(name, pubid, sysid, subset); copia.WriteDocType(name, pubid, sysid, subset); }
        public override void WriteEndAttribute() { escritor.WriteEndAttribute(); copia.WriteEndAttribute(); }
        public override void WriteEndDocument() { escritor.WriteEndDocument(); copia.WriteEndDocument(); }
        public override void WriteEndElement() { escritor.WriteEndElement(); copia.WriteEndElement(); }
        public override void WriteEntityRef(string name) { escritor.WriteEntityRef(name); copia.WriteEntityRef(name); }
        public override void WriteFullEndElement() { escritor.WriteFullEndElement(); copia.WriteFullEndElement(); }
        public override void WriteProcessingInstruction(string name, string text) { escritor.WriteProcessingInstruction(name, text); copia.WriteProcessingInstruction(name, text); }
        public override void WriteRaw(char[] buffer, int index, int count) { escritor.WriteRaw(buffer, index, count); copia.WriteRaw(buffer, index, count); }
        public override void WriteRaw(string data) { escritor.WriteRaw(data); copia.WriteRaw(data); }
        public override void WriteStartAttribute(string prefix, string localName, string ns) { escritor.WriteStartAttribute(prefix, localName, ns); copia.WriteStartAttribute(prefix, localName, ns); }
        /// <summary>
        /// Only the real writer starts a document. The copy stays a fragment under
        /// ConformanceLevel.Auto, which matches OmitXmlDeclaration.
        /// </summary>
        public override void WriteStartDocument() { escritor.WriteStartDocument(); }
        public override void WriteStartDocument(bool standalone) { escritor.WriteStartDocument(standalone); }
        public override void WriteStartElement(string prefix, string localName, string ns) { escritor.WriteStartElement(prefix, localName, ns); copia.WriteStartElement(prefix, localName, ns); }
        public override void WriteString(string text) { escritor.WriteString(text); copia.WriteString(text); }
        public override void WriteSurrogateCharEntity(char lowChar, char highChar) { escritor.WriteSurrogateCharEntity(lowChar, highChar); copia.WriteSurrogateCharEntity(lowChar, highChar); }
        public override void WriteWhitespace(string ws) { escritor.WriteWhitespace(ws); copia.WriteWhitespace(ws); }
    }
}
