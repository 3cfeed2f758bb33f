using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// Extended Radiobutton list that renders list items in ul li tags with a lable for each button to enhance 
    /// accessibility
    /// </summary>
    [ToolboxData("<{0}:RadioButtonListUl runat=server></{0}:RadioButtonListUl>")]
    public class RadioButtonListUl : RadioButtonList
    {
        #region Overridden Methods

        protected override void Render(HtmlTextWriter output)
        {
            // The items are written by hand below, so the child controls built by the base list
            // are dropped.
            Controls.Clear();
            // {0} is the quote character so the format string needs no escaped quotes; the radios
            // share the list's UniqueID as their name, and id uses "_" with the item index.
            const string radioButtonFormat = "<input id={0}{1}{0} name={0}{2}{0} type={0}radio{0} value={0}{3}{0}{4} />";
            const string labelFormat = "<label for={0}{1}{0}>{2}</label>";

            output.WriteLine("<ul>");
            for (var i = 0; i < Items.Count; i++)
            {
                output.Indent++;
                output.Indent++;
                output.WriteLine("<li>");
                output.Indent++;
                var radioButton = new global::System.Text.StringBuilder();
                var label = new global::System.Text.StringBuilder();

                // Value and text are HTML-encoded, so item values and text cannot break out of the
                // attribute or the label.
                radioButton.AppendFormat(radioButtonFormat, '"', ClientID + "_" + i, UniqueID, HttpUtility.HtmlAttributeEncode(Items[i].Value), Items[i].Selected ? " checked" : "");
                label.AppendFormat(labelFormat, '"', ClientID + "_" + i, HttpUtility.HtmlEncode(Items[i].Text));

                output.WriteLine(radioButton.ToString());
                output.WriteLine(label.ToString());

                output.Indent--;
                output.WriteLine("</li>");
                output.WriteLine();
                output.Indent--;
                output.Indent--;
            }
            output.WriteLine("</ul>");
        }

        #endregion
    }
}
