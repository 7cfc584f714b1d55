// Stand-in for the third-party FormLib library: only the text alignment that app_start uses.
using System.Drawing;
using System.Windows.Forms;
using Dbasic;

namespace FormLib
{
    public class FormLib
    {
        public int alCenter = (int)HorizontalAlignment.Center;

        public FormLib(Form form, b4p b) { }

        /// <summary>Aligns the text of a label or text box, alignment being a HorizontalAlignment value.</summary>
        public void TextAlignment(object control, int alignment)
        {
            if (control is TextBox) ((TextBox)control).TextAlign = (HorizontalAlignment)alignment;
            else ((Label)control).TextAlign = new[] { ContentAlignment.TopLeft, ContentAlignment.TopRight, ContentAlignment.TopCenter }[alignment];
        }
    }
}
