/*
 * A named text result with a button-enabled flag; Content starts empty and the setter methods only
 * assign Content and ButtonEnabled.
 */
using System.Xml.Serialization;
using DALDAREL.Gui.WPF;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class KilisResult : AbstractResult
    {
        private KilisResult()
        {
        }

        public KilisResult(string name) : base(name)
        {
            Content = string.Empty;
        }

        public string Content { get; set; }

        public bool ButtonEnabled { get; set; }

        public void SetButtonEnabled()
        {
            ButtonEnabled = true;
        }
        public void SetButtonDisabled()
        {
            ButtonEnabled = false;
        }
        public void SetContent(string content)
        {
            Content = content;
        }
        /// <summary>
        /// It has no setter and neither constructor assigns it, so it reads false.
        /// </summary>
        public override bool HasSearchParameter { get; }
    }
}
