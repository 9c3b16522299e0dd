/*
 * A named text result; Content starts empty and Create sets it in one step.
 */
using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class TextualResult : AbstractResult
    {
        private TextualResult()
        {
        }

        public TextualResult(string name) : base(name)
        {
            Content = string.Empty;
        }

        public string Content { get; set; }

        public static TextualResult Create(string name, string content)
        {
            var calculationResult = new TextualResult(name);
            calculationResult.Content = content;
            return calculationResult;
        }

        public override bool HasSearchParameter
        {
            get { return false; }
        }

        /// <summary>
        /// Copies only Name and Content; ResultStatus keeps its default in the copy.
        /// </summary>
        public TextualResult Clone()
        {
            return new TextualResult(Name) { Content = Content };
        }
    }
}
