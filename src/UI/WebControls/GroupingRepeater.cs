using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// A repeater with the ability to use group and subgroup columns in order to 
    /// render html tags before and after group or subgroup row changes
    /// </summary>
    [ToolboxData("<{0}:GroupingRepeater runat=server />")]
    public class GroupingRepeater : Repeater
    {
        /// <summary>
        /// These names are looked up with FindControl inside each item. InitializeItem gives the
        /// group templates these IDs; item templates may instead contain controls with exactly
        /// these IDs, normally hidden, for a group boundary to show anything.
        /// </summary>
        private const string GroupHeader = "GroupHeader";
        private const string GroupFooter = "GroupFooter";
        private const string SubGroupHeader = "SubGroupHeader";
        private const string SubGroupFooter = "SubGroupFooter";

        /// <summary>
        /// Holds the previous data item so a footer can be made visible on it once the next item shows
        /// the group has changed.
        /// </summary>
        private RepeaterItem _lastItem;
        private object _lastSubGroup;
        private object _lastGroup;

        /// <summary>
        /// Default contructor
        /// </summary>
        public GroupingRepeater()
        {
            _lastSubGroup = null;
            _lastGroup = null;
        }

        /// <summary>
        /// Override method OnItemDataBound <see cref="M:System.Web.UI.WebControls.Repeater.OnItemDataBound(RepeaterItemEventArgs)"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemDataBound(RepeaterItemEventArgs e)
        {
            // The base call runs first, so ItemDataBound handlers see the item before any group
            // header or footer in it is made visible.
            base.OnItemDataBound(e);

            bool bGroup = !string.IsNullOrEmpty(GroupColumn);
            bool bSubGroup = !string.IsNullOrEmpty(SubGroupColumn);

            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    if (bGroup || bSubGroup)
                    {
                        if (e.Item.DataItem != null)
                        {
                            // The column is read by reflection as a public property of the data
                            // item, so a misspelt column name makes GetProperty return null and
                            // throws here.
                            var currentGroup = bGroup ? e.Item.DataItem.GetType().GetProperty(GroupColumn).GetValue(e.Item.DataItem, null) : null;
                            var currentSubGroup = bSubGroup ? e.Item.DataItem.GetType().GetProperty(SubGroupColumn).GetValue(e.Item.DataItem, null) : null;

                            //Header/Footer and SubGroup Header/Footer are reversed deliberately.
                            //For example if Group HeaderTemplate usually represents EndRow element 
                            //then footers need to be inner or first row.
                            //Similarly, if also SubGroup needs to be an inner row then footers must be automatically added
                            //after subgroup rows and group rows to represent column spanning end rows.
                            // A group change also closes the open subgroup and opens a new one,
                            // even when the subgroup value is the same in both groups.
                            var groupChanged = bGroup && _lastGroup != null && !_lastGroup.Equals(currentGroup);
                            if (bSubGroup && _lastSubGroup != null && (groupChanged || !_lastSubGroup.Equals(currentSubGroup)))
                                AddTemplate(_lastItem, SubGroupFooter);
                            if (groupChanged)
                                AddTemplate(_lastItem, GroupFooter);
                            if (bGroup)
                            {
                                // A null group value counts as "no previous group", so a run of
                                // rows with a null group value shows a header on every row.
                                if (_lastGroup == null || !_lastGroup.Equals(currentGroup))
                                    AddTemplate(e.Item, GroupHeader);
                            }
                            if (bSubGroup)
                            {
                                if (groupChanged || _lastSubGroup == null || !_lastSubGroup.Equals(currentSubGroup))
                                    AddTemplate(e.Item, SubGroupHeader);
                            }
                            // Both values are stored even when only one column is set, so the
                            // unused one stays null and never triggers a boundary.
                            _lastGroup = currentGroup;
                            _lastSubGroup = currentSubGroup; 
                        }
                    }
                    _lastItem = e.Item;
                    break;
                case ListItemType.Header:
                    break;
            }
        }

        /// <summary>
        /// Override method CreateControlHierarchy <see cref="M:System.Web.UI.WebControls.Repeater.CreateControlHierarchy(System.Boolean)"/>
        /// </summary>
        /// <param name="useDataSource"></param>
        protected override void CreateControlHierarchy(bool useDataSource)
        {
            // Each DataBind starts with no previous group, so a second bind in the same request
            // neither skips its first headers nor puts footers on the rows it replaces.
            _lastItem = null;
            _lastGroup = null;
            _lastSubGroup = null;
            base.CreateControlHierarchy(useDataSource);
            // Once all rows are made, with or without a footer row, the last open group and
            // subgroup close on the final data item; with no data rows bound _lastItem is null
            // and AddTemplate does nothing.
            AddTemplate(_lastItem, GroupFooter);
            AddTemplate(_lastItem, SubGroupFooter);
        }

        /// <summary>
        /// Override method InitializeItem <see cref="M:System.Web.UI.WebControls.Repeater.InitializeItem(RepeaterItem)"/>
        /// </summary>
        /// <param name="item"></param>
        protected override void InitializeItem(RepeaterItem item)
        {
            // Each data row holds the group templates, hidden and under the names that
            // AddTemplate looks up: headers before the row's own template, footers after it.
            var dataRow = item.ItemType == ListItemType.Item || item.ItemType == ListItemType.AlternatingItem;
            if (dataRow)
            {
                InstantiateHidden(item, GroupHeaderTemplate, GroupHeader);
                InstantiateHidden(item, SubGroupHeaderTemplate, SubGroupHeader);
            }
            base.InitializeItem(item);
            if (dataRow)
            {
                InstantiateHidden(item, SubGroupFooterTemplate, SubGroupFooter);
                InstantiateHidden(item, GroupFooterTemplate, GroupFooter);
            }
        }

        private static void InstantiateHidden(Control item, ITemplate template, string templateName)
        {
            if (template == null) return;
            var holder = new PlaceHolder {ID = templateName, Visible = false};
            template.InstantiateIn(holder);
            item.Controls.Add(holder);
        }

        private static void AddTemplate(Control item, string templateName)
        {
            if (item == null) return;
            // A missing template control is skipped without error, so a group needs only the
            // templates it uses.
            var template = item.FindControl(templateName);
            if (template != null)
                template.Visible = true;
        }

        /// <summary>
        /// Datasource column to use for group position changes
        /// </summary>
        [Category("Behaviour"), Browsable(true)]
        public string GroupColumn { get; set; }

        /// <summary>
        /// Datasource column to use for sub group position changes
        /// </summary>
        [Category("Behaviour"), Browsable(true)]
        public string SubGroupColumn { get; set; }

        /// <summary>
        /// Template to use for group header row
        /// </summary>
        [Browsable(false),DefaultValue(""),TemplateContainer(typeof(RepeaterItem)),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate GroupHeaderTemplate { get; set; }

        /// <summary>
        /// Template to use for group footer row
        /// </summary>
        [Browsable(false), DefaultValue(""), TemplateContainer(typeof(RepeaterItem)),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate GroupFooterTemplate { get; set; }

        /// <summary>
        /// Template to use for sub group header row
        /// </summary>
        [Browsable(false), DefaultValue(""), TemplateContainer(typeof(RepeaterItem)),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate SubGroupHeaderTemplate { get; set; }

        /// <summary>
        /// Template to use for sub group footer row
        /// </summary>
        [Browsable(false), DefaultValue(""), TemplateContainer(typeof(RepeaterItem)),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate SubGroupFooterTemplate { get; set; }
    }
}
