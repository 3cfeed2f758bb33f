using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// A Dropdownlist that auto posts back
    /// </summary>
    [ParseChildren(true)]
    [ToolboxData("<{0}:PayPalDropDownList runat=server />")]
    public class PayPalDropDownList:DropDownList
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public PayPalDropDownList()
        {
            // Options is filled from the inner markup of the control before OnInit copies it into
            // Items.
            Options = new List<ListItem>();
        }

        /// <summary>
        /// Override method OnInit <see cref="M:System.Web.UI.Control.OnInit(EventArgs)"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(global::System.EventArgs e)
        {
            // View state tracking starts before the items are added, so the added items are stored
            // in view state.
            TrackViewState();
            AutoPostBack = true;

            // New ListItems are created from the text and value only, so the Selected and Enabled
            // states in the markup are not carried over.
            for (var i = 0; i < Options.Count; i++)
            {
                var item = new ListItem(Options[i].Text, Options[i].Value);
                Items.Add(item);
            }
            base.OnInit(e);
        }

        /// <summary>
        /// List of Options to populate dropdownlist
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<ListItem> Options { get; private set; }
    }
}
