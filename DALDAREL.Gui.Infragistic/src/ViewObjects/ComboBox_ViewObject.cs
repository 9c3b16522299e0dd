/*
 * Pairs a display text with a value of any type, which this class stores unchanged.
 */
namespace DALDAREL.Gui.Infragistic.ViewObjects
{
    public class ComboBox_ViewObject
    {
        public ComboBox_ViewObject(string text, object value)
        {
            this.Text = text;
            this.Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }
    }
}
