using System;
using System.Xml.Xsl;
using FormObjectConverter.Properties;
using System.IO;
using System.Xml;
using System.Threading;

namespace FormObjectConverter
{
    public class XSLTTransformerClass
    {
        private const string C_DATE_FORMAT = "yyyy-MM-dd";
        private const string C_TIME_FORMAT = "HH:mm";

        private XslCompiledTransform myTransformer_xml2xforms = null;
        private XslCompiledTransform myTransformer_xformsS2html = null;

        private XsltArgumentList myArgs_xformsS2html = null;
        private XsltArgumentList myArgs_xml2xforms = null;

        /// <summary>
        /// Any exception is swallowed, so a failed setup leaves some transformers null and the
        /// later TransformXML2HTML call returns false instead of throwing.
        /// </summary>
        public XSLTTransformerClass( string pResourcesFolder, XmlDocument pMetaInfoXml )
        {
            try
            {
                //********************************************
                //This part will handle the first
                //transformation from XML -> XForms
                //
                MemoryStream data = null;
                data = new MemoryStream( Resources.XSLT_XML2XFORMS );
                data.Position = 0;

                XmlReader reader = XmlReader.Create( data );

                myTransformer_xml2xforms = new XslCompiledTransform();
                myTransformer_xml2xforms.Load( reader );
                data.Close();


                bool remoteResource = false;
                string dirSeperator = Path.DirectorySeparatorChar.ToString();
                //
                //If we have a remote resource we need to handle things different
                //
                if ( pResourcesFolder.StartsWith( "http://", StringComparison.OrdinalIgnoreCase ) )
                {
                    dirSeperator = "/";
                    remoteResource = true;
                }
                else
                {
                    dirSeperator = Path.DirectorySeparatorChar.ToString();
                    remoteResource = false;
                }


                //
                //Load the style sheet WITH the custom imports
                //
                string xsltDir = pResourcesFolder + ( pResourcesFolder.EndsWith( dirSeperator ) ? "xslt" + dirSeperator : dirSeperator + "xslt" + dirSeperator );
                // The custom stylesheet is always named interact.xsl inside an "xslt" subfolder;
                // the separator check (the platform's own, "/" for a web path) avoids a doubled or missing separator, e.g. "C:\res" and
                // "C:\res\" both give "C:\res\xslt\interact.xsl".
                string xsltFile = xsltDir + "interact.xsl";

                try
                {
                    // File.Exists cannot test a web path, so a remote stylesheet is always
                    // attempted and any load failure is caught below, falling back to the embedded
                    // one.
                    if ( remoteResource || File.Exists( xsltFile ) )
                    {
                        myTransformer_xformsS2html = new XslCompiledTransform();
                        myTransformer_xformsS2html.Load( xsltFile, null, new XmlUrlResolver() );
                    }
                    else
                        myTransformer_xformsS2html = null;
                }
                catch ( Exception )
                {
                    myTransformer_xformsS2html = null;
                }

                // Reached when no custom stylesheet exists or it failed to load; the embedded
                // XForms-to-HTML stylesheet is used instead, so the second step always has a
                // transformer unless this load itself throws.
                if ( myTransformer_xformsS2html == null )
                {
                    data = null;
                    data = new MemoryStream( Resources.XSLT_XFORMS2HTML );
                    data.Position = 0;

                    reader = XmlReader.Create( data );

                    myTransformer_xformsS2html = new XslCompiledTransform();
                    myTransformer_xformsS2html.Load( reader );
                    data.Close();
                }

                //********************************************
                //Fill the parameters for the XML to XForms transformation
                myArgs_xml2xforms = new XsltArgumentList();
                // Date and time are fixed once, when the object is built, so every transformation
                // with this instance sees the same "today" and "now" values.
                myArgs_xml2xforms.AddParam( "today", "", DateTime.Today.ToString( C_DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture ) );
                myArgs_xml2xforms.AddParam( "now", "", DateTime.Now.ToString( C_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture ) );

                // The metaxml parameter is only added when meta information is given, so the
                // stylesheet sees its own default otherwise.
                if ( pMetaInfoXml != null ) //Did we receive a meta-info XML?
                    myArgs_xml2xforms.AddParam( "metaxml", "", pMetaInfoXml );

                myArgs_xml2xforms.AddParam( "answersfromfield", "", Resources.MSG_PREVIEW_ANSWERS_FROM_FIELD );


                //********************************************
                //Fill the parameters for the XForms to HTML transformation
                myArgs_xformsS2html = new XsltArgumentList();

                myArgs_xformsS2html.AddParam( "mode", "", "questions" );
                // Backslashes become forward slashes so a Windows folder still forms a usable URL
                // in the generated page, e.g. "C:\res\" gives "C:/res/css/questions.css"; the
                // folder is expected to end with a separator.
                myArgs_xformsS2html.AddParam( "stylesheet", "", pResourcesFolder.Replace( @"\", "/" ) + @"css/questions.css" );
                myArgs_xformsS2html.AddParam( "commonscript", "", "support/javascript/common.js" );

                //Determine the correct language part
                if ( Thread.CurrentThread.CurrentUICulture.Name.Equals( "nl", StringComparison.OrdinalIgnoreCase ) )
                    myArgs_xformsS2html.AddParam( "contextscript", "", "resources/nl.js" );
                else
                    myArgs_xformsS2html.AddParam( "contextscript", "", "resources/en.js" );

                myArgs_xformsS2html.AddParam( "base", "", pResourcesFolder.Replace( @"\", "/" ) );
                myArgs_xformsS2html.AddParam( "SelectedParagraphs", "", Resources.HTML_SELECTEDPARAGRAPHS );
                myArgs_xformsS2html.AddParam( "AvailableParagraphs", "", Resources.HTML_AVAILABLEPARAGRAPHS );
                myArgs_xformsS2html.AddParam( "LeftRightArrowHelp", "", Resources.HTML_LEFTRIGHTARROWHELP );
                myArgs_xformsS2html.AddParam( "UpDownArrowHelp", "", Resources.HTML_UPDOWNARROWHELP );
                myArgs_xformsS2html.AddParam( "PreviewButton", "", Resources.HTML_PREVIEWBUTTON_NAME );
                myArgs_xformsS2html.AddParam( "ClearSelection", "", Resources.HTML_CLEARSELECTION_NAME );
            }
            catch ( Exception )
            {}
        }

        /// <summary>
        /// Calls the TransformXML2HTML with debug == false.
        /// </summary>
        /// <param name="pInput"></param>
        /// <param name="pOutput"></param>
        /// <returns></returns>
        public bool TransformXML2HTML( Stream pInput, Stream pOutput )
        {
            return TransformXML2HTML( pInput, pOutput, false );
        }

        /// <summary>
        /// Transforms a XML form definition into a complete HTML page for rendering. The debug parameter should have the value true
        /// if the intermediate results should be written to disk.
        /// </summary>
        /// <param name="pInput"></param>
        /// <param name="pOutput"></param>
        /// <returns></returns>
        public bool TransformXML2HTML( Stream pInput, Stream pOutput, bool debug )
        {
            // Returns true only when both steps succeed; any failure yields false, and pOutput may
            // then hold partial output.
            MemoryStream resultStream = null;

            try
            {
                // Debug output casts the streams to MemoryStream, so debug mode needs MemoryStream
                // input and output and writes fixed paths on drive C.
                if ( debug )
                    File.WriteAllBytes( @"c:\input_xml.xml", ( (MemoryStream) pInput ).ToArray() );

                resultStream = new MemoryStream();

                // The input is rewound so a stream that was just written can be transformed from
                // its start.
                pInput.Position = 0;
                //
                //The first transformation (XML -> XForms)
                using ( XmlReader reader = XmlReader.Create( pInput ) )
                    myTransformer_xml2xforms.Transform( reader, myArgs_xml2xforms, resultStream );

                if ( debug )
                    File.WriteAllBytes( @"c:\result_xforms.xml", resultStream.ToArray() );


                // The intermediate XForms result must be rewound before it is read as input to the
                // second step.
                resultStream.Position = 0;
                //
                //The second transformation (XForms -> (X)HTML)
                using ( XmlReader reader = XmlReader.Create( resultStream ) )
                    myTransformer_xformsS2html.Transform( reader, myArgs_xformsS2html, pOutput );

                resultStream.Close();

                if ( debug )
                    File.WriteAllBytes( @"c:\result_html.html", ( (MemoryStream) pOutput ).ToArray() );

                return true;
            }
            catch ( Exception )
            {
                if ( resultStream != null )
                    resultStream.Close();

                return false;
            }
        }
    }
}
