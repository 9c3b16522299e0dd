/*
 * A result that carries formatted text: content, a font colour that starts black, and bold,
 * underline and italic flags. It never has a search parameter, so
 * ResultGroup.GetResultsWithSearchCriterion always leaves it out.
 */
using System.Windows.Media;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class TextualResult : AbstractResult
    {
        private TextualResult(){}
        public TextualResult(string name) : base(name)
        {
            FontColor = Colors.Black;
        }

        public string Content { get; set; }
        public Color FontColor { get; set; }
        public bool Bold { get; set; }
        public bool Underline { get; set; }
        public bool Italic { get; set; }

        public override bool HasSearchParameter
        {
            get { return false; }
        }

        public void SetFontColor(Color fontColor)
        {
            FontColor = fontColor;
        }

    }
}
