using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using log4net;

namespace Report_Viewer.Calculation.ProductCalculation.Results
{
    /// <summary>
    /// Looks up downloadable TINA simulation-model links by product name in an XML export of rows
    /// and cells holding HTML anchor markup.
    /// </summary>
    public class TinaLinkImportService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private bool _loaddataFinished;
        private Rows _rows;

        /// <summary>
        /// With a null or empty argument the export is downloaded from the TinaLinksAddress setting (a
        /// path relative to the program's folder, or an address); any download or XML failure
        /// propagates to the caller and leaves the previous state unchanged.
        /// </summary>
        public void LoadTinaData(string xmlContent = null)
        {
            var content = string.IsNullOrEmpty(xmlContent) ? DownloadString(ConfigurationManager.AppSettings["TinaLinksAddress"]) : xmlContent;
            Log.Info("load TINA files finished");
            _rows = Deserialize(content);

            Log.Info("deserialize TINA files finished");
            // Set only after deserialization succeeds, so IsProductContained answers false until
            // the first successful load.
            _loaddataFinished = true;
        }

        public List<TinaLinkImportBundle> ParseTinaLinks(string productName)
        {
            if (_rows == null)
            {
                // Before any successful load there is no data, so an empty list is returned
                // instead of a failure.
                return new List<TinaLinkImportBundle>();
            }
            
            return Import(productName);
        }

        public bool IsProductContained(string productName)
        {
            // Version and draft suffixes are stripped so a selected product matches the plain name
            // in the export.
            productName = RemoveProductExtension(productName);


            if (!_loaddataFinished)
            {
                return false;
            }
            
            if (string.IsNullOrEmpty(productName))
            {
                return false;
            }

            foreach (var row in _rows.Row)
            {
                var containsRowProductData = ContainsRowProductData(productName, row);

                if (containsRowProductData)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Requires a completed load; called directly before LoadTinaData it fails on the null row
        /// list.
        /// </summary>
        public List<TinaLinkImportBundle> Import(string productName)
        {
            productName = RemoveProductExtension(productName);
            
            var bundels = new List<TinaLinkImportBundle>();
            
            //for each row
            foreach (var row in _rows.Row)
            {
                var containsRowProductData = ContainsRowProductData(productName, row);

                if (containsRowProductData)
                {
                    //for each cell
                    foreach (var rowchildren in row.Cell)
                    {
                        // get link
                        var reg = new Regex(@"<a target=\""_blank\"" href=\""((https|http)\:\/\/[A-Za-z0-9. \w\/\-_%=&?()]*)?\"">(.*)<\/a>$", RegexOptions.IgnoreCase);
                        
                        var match = reg.Match(rowchildren);

                        if (match.Success)
                        {
                            var link = match.Groups[1];
                            
                            // get name
                            
                            var index = match.Groups[3];
                            
                            // Group 3 is the anchor text and becomes the menu label; group 1 is
                            // the URL and may be empty when the href is not an http or https link.
                            bundels.Add(new TinaLinkImportBundle(index.Value, link.Value));
                        }
                    }
                }
            }

            // Distinct removes duplicates only as far as TinaLinkImportBundle defines equality.
            return bundels.Distinct().ToList();
        }

        /// <summary>
        /// A row belongs to the product when any cell holds an anchor whose text is exactly the
        /// product name, matched case-insensitively and immediately followed by the closing tag.
        /// </summary>
        private bool ContainsRowProductData(string productName, Row row)
        {
            foreach (var rowchildren in row.Cell)
            {
                // The product name is escaped so characters such as dots or brackets in it match
                // literally.
                var reg = new Regex("<a target=\"_blank\" href=\"((https|http)\\:\\/\\/[A-Za-z0-9. \\w\\/\\-_%=&?()]*)?\">" + Regex.Escape(productName) + "<",
                    RegexOptions.IgnoreCase);
                
                var match = reg.Match(rowchildren);
                if (match.Success)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Example: "ABC123 (V 2) (Draft)" loses " (Draft)" first and then everything from the
        /// space before the first '(' onward, giving "ABC123".
        /// </summary>
        private string RemoveProductExtension(string productName)
        {
            if (string.IsNullOrEmpty(productName))
            {
                return string.Empty;
            }
            
            var productNameCleared = productName.Replace(" (Draft)", "");
            
            if (productNameCleared.Contains(" (V "))
            {
                var startOfExtension = productNameCleared.IndexOf('(');
                // Cuts from the character before the first '(', so a name that starts with '('
                // would give an index of -1 here.
                productNameCleared = productNameCleared.Remove(startOfExtension - 1);
            }
            
            if (productNameCleared.Contains(" (Sign V"))
            {
                var startOfExtension = productNameCleared.IndexOf('(');
                productNameCleared = productNameCleared.Remove(startOfExtension - 1);
            }

            return productNameCleared;
        }

        private string DownloadString(string address)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                Uri uri;
                return client.DownloadString(Uri.TryCreate(address, UriKind.Absolute, out uri) ? uri : new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, address)));
            }
        }

        private Rows Deserialize(string content)
        {
            using(var tr = new StringReader(content))
            {
                var serializer = new XmlSerializer(typeof(Rows));
                return (Rows)serializer.Deserialize(tr);
            }
        }
        
        [XmlRoot(ElementName="row")]
        public class Row
        {
            [XmlElement(ElementName = "cell")]
            public List<string> Cell { get; set; }
        }

        [XmlRoot(ElementName="rows")]
        public class Rows
        {
            [XmlElement(ElementName="row")]
            public List<Row> Row { get; set; }
        }
    }
}
