/*
 * Lets the user pick which manufacturers and device types to subscribe to for driver downloads,
 * using a two-level checkbox tree of manufacturers and their device types. Each device check
 * change passes through ModelMap, which mirrors it into a read-only selection tree, adds or
 * removes the device's models in the subscription's model map, and adds or removes the device in
 * the subscription list (SubMfg). Two counters of checked manufacturers and devices are kept in
 * step as nodes change, and the device count enables or disables the download button. Downloading
 * merges the chosen models into a file-list dialog, filtered by the configured driver types, and
 * then restarts the catalog update timer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;

namespace Lanterex.Drivers.Catalog
{
    public class DriverSubscriptionDialog : Form
    {
        /// <summary>
        /// Running count of checked device nodes, raised and lowered as nodes are checked and
        /// unchecked; UpdateCountInfo enables Download only while this is non-zero.
        /// </summary>
        private int mNumOfDevice;
        /// <summary>
        /// Running count of checked manufacturer nodes, kept by the same code paths as
        /// mNumOfDevice; no decrement takes it below zero.
        /// </summary>
        private int mNumOfManufacturer;

        /// <summary>
        /// Set from the select-all checkbox on each click; nothing in this class reads it.
        /// </summary>
        private bool ManufactureTypeTabSelectAll;
        /// <summary>
        /// Subscription data the dialog edits in place: ModelMap changes its model map and SubMfg
        /// list as nodes are checked, so these edits exist in memory before any Serialize call.
        /// </summary>
        private DriverSubscription _driverSubscription;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel3;
        private Button bClose;
        private Button bDownload;
        private RichTextBox richTextBox1;
        private Button bSetProxy;
        private Label label3;
        private Button bCancel;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Checkbox tree of manufacturers (roots, Tag "Manufacturer") and their device types
        /// (children, Tag "Device"); the Tag strings drive the counter logic.
        /// </summary>
        private TreeView treeViewSubscriptions;
        /// <summary>
        /// Plain tree that mirrors the checked devices under their manufacturers;
        /// UpdateTreeViewCurrentSelection is the code that changes its nodes.
        /// </summary>
        private TreeView treeViewCurrentSelection;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel5;
        private Label label4;
        private TableLayoutPanel tableLayoutPanel7;
        private CheckBox checkBoxSelectall;
        private TableLayoutPanel tableLayoutPanel10;
        private Button buttonCurrentExpandAll;
        private Button buttonCurrentCollapseAll;
        private ImageList imageList1;
        private TableLayoutPanel tableLayoutPanel11;
        private Button buttonCollapseAll;
        private Button buttonExpandAll;
        private ToolTip toolTip1;
        private CheckBox checkBoxAutoSubscribled;

        /// <summary>
        /// Loads the persisted auto-subscribe flag into its checkbox and sets tooltips; the trees
        /// are filled later, by the Load handler.
        /// </summary>
        public DriverSubscriptionDialog(DriverSubscription driverSubscription)
        {
            InitializeComponent();

            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;

            checkBoxAutoSubscribled.Checked = Lanterex.Drivers.Catalog.Properties.Settings.Default.AutoSubscribled;
            toolTip1.SetToolTip(buttonCollapseAll, "Collapse all");
            toolTip1.SetToolTip(buttonExpandAll, "Expand all");
            toolTip1.SetToolTip(buttonCurrentExpandAll, "Expand all");
            toolTip1.SetToolTip(buttonCurrentCollapseAll, "Collapse all");

            ManufactureTypeTabSelectAll = false;
            _driverSubscription = driverSubscription;
        }

        public DriverSubscription DriverSubscription
        {
            get { return _driverSubscription; }
        }

        /// <summary>
        /// Mirrors one device node's check state into treeViewCurrentSelection, matching
        /// manufacturers and devices by their Text. It expects a device node, because node.Parent
        /// is read without a null check.
        /// </summary>
        public void UpdateTreeViewCurrentSelection(TreeNode node)
        {
            string devName = node.Text;
            string mfgName = node.Parent.Text;
            bool mfgFound = false;
            foreach (TreeNode mfgnode in treeViewCurrentSelection.Nodes)
            {
                if (mfgnode.Text == mfgName)
                {
                    mfgFound = true;
                    bool devFound = false;
                    // An unchecked manufacturer drops its whole mirrored branch, whatever state
                    // this device is in.
                    if (node.Parent.Checked == false)
                    {
                        treeViewCurrentSelection.Nodes.Remove(mfgnode);
                        break;
                    }
                    foreach (TreeNode devnode in mfgnode.Nodes)
                    {
                        if (devnode.Text == devName)
                        {
                            devFound = true;
                            if (node.Checked == false)
                            {
                                mfgnode.Nodes.Remove(devnode);
                                // When the last device under a manufacturer is removed, the
                                // manufacturer itself goes too, so the mirror never shows an empty
                                // manufacturer.
                                if (mfgnode.Nodes.Count == 0)
                                {
                                    treeViewCurrentSelection.Nodes.Remove(mfgnode);
                                }
                                break;
                            }
                            else
                                break;
                        }
                    }
                    // A checked device that is not yet under its existing mirrored manufacturer is
                    // appended to it.
                    if (node.Checked && (!devFound))
                    {
                        TreeNode newDevNode = new TreeNode(devName);
                        newDevNode.Tag = "Device";
                        mfgnode.Nodes.Add(newDevNode);
                    }
                }
            }
            // No mirror node exists yet for this manufacturer: one is created with this device
            // under it, but only while the manufacturer node is checked.
            if (!mfgFound)
            {
                if (node.Parent.Checked)
                {
                    TreeNode newMfgNode = new TreeNode(mfgName);
                    newMfgNode.Tag = "Manufacturer";
                    TreeNode newDevNode = new TreeNode(devName);
                    newDevNode.Tag = "Device";
                    newMfgNode.Nodes.Add(newDevNode);
                    treeViewCurrentSelection.Nodes.Add(newMfgNode);
                }
            }
        }
        /// <summary>
        /// Applies one node's check state to the subscription data: the selection mirror, the model
        /// map and the SubMfg list. Root (manufacturer) nodes return at once, so the work is done
        /// only for device nodes.
        /// </summary>
        private void ModelMap(TreeNode node)
        {
            if (node.Parent == null)
                return;
            UpdateTreeViewCurrentSelection(node);
            string ModelName = node.Text;
            string ManufacturerName = node.Parent.Text;

            // ************************************ [ Model Map ] ****************************************
            Collection<Model> ModelCollection;
            Dictionary<string, Collection<Model>> DeviceToModelMap;

            // Looks up the device-to-models dictionary for this manufacturer, then the models for
            // this device type, and merges them into manufacturerModelMap keyed by the device
            // name.
            _driverSubscription.ManufactureToDeviceToModelMap.TryGetValue(ManufacturerName, out DeviceToModelMap);
            DeviceToModelMap.TryGetValue(ModelName, out ModelCollection);
            AddModels(node, ModelCollection, ref _driverSubscription.manufacturerModelMap);
            // ************************************ [ Model Map ] ****************************************


            int iManufactureLocation = -1;
            // A manufacturer index of -1 means the manufacturer is not in the subscription list;
            // an empty name is treated as "no manufacturer" in both branches.
            iManufactureLocation = _driverSubscription.IsManufactureInSubscriptionsList(ManufacturerName);
            if ((iManufactureLocation > -1) && (ManufacturerName.Length > 0)) //manufacture found
            {
                // Manufacturer listed but device missing: a Device entry is appended to that
                // manufacturer's list.
                int iDeviceLocation = _driverSubscription.IsDeviceInSubscriptionsList(iManufactureLocation, ModelName);
                //if device not in subscription list, add it
                if (iDeviceLocation < 0)
                {
                    Device device = new Device();
                    device.dev_type_name = ModelName;
                    _driverSubscription.SubMfg.mfg[iManufactureLocation].devices.Add(device);
                }
                else //Device found, remove from subscriotion if not checked
                {
                    if (node.Checked == false)
                    {
                        // Unchecking removes the device entry. If that empties the manufacturer's
                        // list, the manufacturer entry is removed and the tree parent is
                        // unchecked, and CheckAllChildTreeNode then carries that uncheck down to
                        // the remaining children.
                        _driverSubscription.SubMfg.mfg[iManufactureLocation].devices.RemoveAt(iDeviceLocation);
                        if (_driverSubscription.SubMfg.mfg[iManufactureLocation].devices.Count == 0)
                        {
                            _driverSubscription.SubMfg.mfg.RemoveAt(iManufactureLocation);
                            if (node.Parent.Checked == true)
                            {
                                node.Parent.Checked = false;
                                CheckAllChildTreeNode(node.Parent);
                            }
                        }
                    }
                }
            }
            else //manufacture not found
            {
                // Manufacturer not yet listed: a new Mfg entry is appended and this device is
                // added to it through its index (the count minus one). SubMfg is created on demand
                // when it is null.
                if (ManufacturerName.Length > 0) //skip if no manufacturer
                {
                    Mfg mfg = new Mfg();
                    mfg.mfg_name = ManufacturerName;
                    Device device = new Device();
                    device.dev_type_name = ModelName;
                    if (_driverSubscription.SubMfg == null)
                    {
                        _driverSubscription.SubMfg = new subscription_manufacturers();
                    }
                    _driverSubscription.SubMfg.mfg.Add(mfg);
                    int totMfg = _driverSubscription.SubMfg.mfg.Count;

                    _driverSubscription.SubMfg.mfg[totMfg - 1].devices.Add(device);
                }
            }
        }
        /// <summary>
        /// Merges a device's models into modelMap under the device name (node.Text). A new key
        /// receives every model whatever the check state. An existing key gains missing models when
        /// the node is checked and loses present ones when it is unchecked.
        /// </summary>
        private void AddModels(TreeNode node, Collection<Model> models, ref Dictionary<string, Collection<Model>> modelMap)
        {
            Collection<Model> TempModels = new Collection<Model>();
            // Works from an array copy of the source collection, so the source list is never
            // enumerated while the map's collection is being changed.
            Model[] arrayModels = new Model[models.Count];
            models.CopyTo(arrayModels, 0);

            try
            {
                // If the selected device type name is not a key yet, Add it.
                if (!modelMap.TryGetValue(node.Text, out TempModels))
                {
                    TempModels = new Collection<Model>();

                    foreach (Model model in arrayModels)
                    {
                        TempModels.Add(model);
                    }
                    // Add this device type as a key (string) and its models as a value (List).
                    modelMap.Add(node.Text, TempModels);
                }
                else
                {
                    // For example, with models {A, B} and a stored list {A}: checking adds B,
                    // giving {A, B}, and unchecking later removes both A and B.
                    foreach (Model model in arrayModels)
                    {
                        if (!TempModels.Contains(model) && node.Checked == true)
                        {
                            TempModels.Add(model);
                        }
                        else if (TempModels.Contains(model) && node.Checked == false)
                        {
                            TempModels.Remove(model);
                        }
                    }
                }
            }
            // The device already in the Map. Skip it.
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the subscription tree from the subscription's manufacturer list and its
        /// manufacturer-to-device map. Entries already in the subscription list come up checked,
        /// and the counters, mirror and model map are updated through the same check helpers used
        /// for user clicks.
        /// </summary>
        public void PopulateListViewSubcriptions()
        {
            // Without the device map there is nothing to show, so both trees stay empty.
            if (_driverSubscription.ManufactureToDeviceToModelMap == null)
                return;
            treeViewCurrentSelection.BeginUpdate();
            // One root per manufacturer, in the order of Manufacturers; the nodes are only added
            // to treeViewSubscriptions after they are fully built.
            TreeNode[] mainManufacturerNodes = new TreeNode[_driverSubscription.Manufacturers.Count];
            int mainIndex = -1;
            foreach (string ManufacturerName in _driverSubscription.Manufacturers)
            {
                mainIndex += 1;
                mainManufacturerNodes[mainIndex] = new TreeNode(ManufacturerName);
                int iSubcriptionIndex = -1;
                iSubcriptionIndex = _driverSubscription.IsManufactureInSubscriptionsList(ManufacturerName);
                mainManufacturerNodes[mainIndex].Tag = "Manufacturer";
                Dictionary<string, Collection<Model>> DeviceToModelMap;
                // A manufacturer missing from the device map gets no children and a "*" suffix on
                // its text.
                _driverSubscription.ManufactureToDeviceToModelMap.TryGetValue(ManufacturerName, out DeviceToModelMap);
                if (DeviceToModelMap != null)
                {
                    Dictionary<string, Collection<Model>>.KeyCollection DeviceTypes = DeviceToModelMap.Keys;
                    foreach (string strDevice in DeviceTypes)
                    {
                        TreeNode subManufacturerNodes = new TreeNode(strDevice);
                        subManufacturerNodes.Tag = "Device";

                        int iDeviceIndex = -1;
                        if (iSubcriptionIndex >= 0)
                        {
                            iDeviceIndex = _driverSubscription.IsDeviceInSubscriptionsList(iSubcriptionIndex, strDevice);
                            if (iDeviceIndex >= 0)
                            {
                                // A subscribed device checks both itself and its manufacturer
                                // before it is attached, so CheckParentTreeNode finds the parent
                                // already checked and does not count it again.
                                mainManufacturerNodes[mainIndex].Checked = true;
                                subManufacturerNodes.Checked = true;
                            }
                        }
                        mainManufacturerNodes[mainIndex].Nodes.Add(subManufacturerNodes);

                        if (iDeviceIndex >= 0)
                        {
                            CheckParentTreeNode(subManufacturerNodes);
                            // Counts the device and runs ModelMap for it. Example: manufacturer M
                            // with subscribed devices d1 and d2 leaves mNumOfDevice at 2 after
                            // both passes, and VerifyTreeNode(M) below then makes
                            // mNumOfManufacturer 1.
                            CheckAllChildTreeNode(subManufacturerNodes);
                            UpdateCountInfo();
                        }
                    }
                    if (iSubcriptionIndex > -1)
                    {
                        // Counts the subscribed manufacturer once. ModelMap returns at once for a
                        // root, so this step only adjusts the counter.
                        VerifyTreeNode(mainManufacturerNodes[mainIndex]);
                        UpdateCountInfo();
                    }
                }
                else
                {
                    mainManufacturerNodes[mainIndex].Text = ManufacturerName + "*";
                }

            }
            // Both trees are sorted by text after filling; the mirror was filled during the loop
            // by ModelMap.
            treeViewCurrentSelection.Sort();
            treeViewSubscriptions.BeginUpdate();
            treeViewSubscriptions.Nodes.AddRange(mainManufacturerNodes);
            treeViewSubscriptions.EndUpdate();
            treeViewSubscriptions.Sort();
            treeViewCurrentSelection.EndUpdate();

            // Select-all is ticked when every root and every descendant is checked; this
            // assignment does not cascade, because the cascade is handled on Click.
            if (IsAllTreeNodeSelected())
            {
                checkBoxSelectall.Checked = true;
            }
            else
            {
                checkBoxSelectall.Checked = false;
            }
        }
        /// <summary>
        /// Same tree building as PopulateListViewSubcriptions, but the subscription and device
        /// indexes are fixed at 1, so every device of every mapped manufacturer comes up checked
        /// and is counted and passed through ModelMap.
        /// </summary>
        public void PopulateListViewSubcriptionsWithoutSubscriptionList()
        {
            if (_driverSubscription.ManufactureToDeviceToModelMap == null)
                return;

            treeViewCurrentSelection.BeginUpdate();
            TreeNode[] mainManufacturerNodes = new TreeNode[_driverSubscription.Manufacturers.Count];
            int mainIndex = -1;
            foreach (string ManufacturerName in _driverSubscription.Manufacturers)
            {
                mainIndex += 1;
                mainManufacturerNodes[mainIndex] = new TreeNode(ManufacturerName);
                int iSubcriptionIndex = 1;
                mainManufacturerNodes[mainIndex].Tag = "Manufacturer";
                Dictionary<string, Collection<Model>> DeviceToModelMap;
                _driverSubscription.ManufactureToDeviceToModelMap.TryGetValue(ManufacturerName, out DeviceToModelMap);
                if (DeviceToModelMap != null)
                {
                    Dictionary<string, Collection<Model>>.KeyCollection DeviceTypes = DeviceToModelMap.Keys;
                    foreach (string strDevice in DeviceTypes)
                    {
                        TreeNode subManufacturerNodes = new TreeNode(strDevice);
                        subManufacturerNodes.Tag = "Device";

                        int iDeviceIndex = -1;
                        if (iSubcriptionIndex >= 0)
                        {
                            iDeviceIndex = 1;
                            if (iDeviceIndex >= 0)
                            {
                                mainManufacturerNodes[mainIndex].Checked = true;
                                subManufacturerNodes.Checked = true;
                            }
                        }
                        mainManufacturerNodes[mainIndex].Nodes.Add(subManufacturerNodes);

                        if (iDeviceIndex >= 0)
                        {
                            CheckParentTreeNode(subManufacturerNodes);
                            CheckAllChildTreeNode(subManufacturerNodes);
                            UpdateCountInfo();
                        }
                    }
                    if (iSubcriptionIndex > -1)
                    {
                        VerifyTreeNode(mainManufacturerNodes[mainIndex]);
                        UpdateCountInfo();
                    }
                }
                else
                {
                    mainManufacturerNodes[mainIndex].Text = ManufacturerName + "*";
                }

            }
            treeViewCurrentSelection.Sort();
            treeViewSubscriptions.BeginUpdate();
            treeViewSubscriptions.Nodes.AddRange(mainManufacturerNodes);
            treeViewSubscriptions.EndUpdate();
            treeViewSubscriptions.Sort();
            treeViewCurrentSelection.EndUpdate();

            if (IsAllTreeNodeSelected())
            {
                checkBoxSelectall.Checked = true;
            }
            else
            {
                checkBoxSelectall.Checked = false;
            }
        }

        /// <summary>
        /// Download starts disabled; PopulateListViewSubcriptions enables it through
        /// UpdateCountInfo once a checked device has been counted.
        /// </summary>
        private void DriverSubscriptionDialog_Load(object sender, EventArgs e)
        {
            bDownload.Enabled = false;
            PopulateListViewSubcriptions();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            // Persists the subscription edits made during the session before closing.
            _driverSubscription.Serialize();
            Close();
        }

        private void checkBoxSelectall_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets every root to flag and pushes the state down its subtree. Unchecking first zeroes
        /// both counters, so the decrements that follow stop at zero.
        /// </summary>
        private void CheckAllTreeNode(bool flag)
        {
            if (!flag) //resent counters when unchecking
            {
                mNumOfManufacturer = 0;
                mNumOfDevice = 0;
            }

            TreeNodeCollection nodes = treeViewSubscriptions.Nodes;
            foreach (TreeNode n in nodes)
            {
                //check parent first.
                if (n.Checked != flag)
                {
                    n.Checked = flag;
                    CheckAllChildTreeNode(n);
                }
                else //these ine are aready checked, still need to check sub nodes status to update Mfg and device counters.
                    CheckAllChildTreeNode(n);
            }
        }
        /// <summary>
        /// True only when every root is checked and IsAllChildTreeNodeSelected confirms its
        /// subtree. An empty tree, or a checked root with no children, yields false.
        /// </summary>
        private bool IsAllTreeNodeSelected()
        {
            bool isChecked = false;
            TreeNodeCollection nodes = treeViewSubscriptions.Nodes;
            foreach (TreeNode n in nodes)
            {
                if (n.Checked == true)
                {
                    isChecked = IsAllChildTreeNodeSelected(n);
                    if (!isChecked)
                        return isChecked;
                }
                else
                    return false;
            }
            return isChecked;
        }

        /// <summary>
        /// Returns false at the first unchecked child; a checked leaf counts as selected, and a
        /// checked inner node recurses. With no children the result stays false.
        /// </summary>
        private bool IsAllChildTreeNodeSelected(TreeNode Node)
        {
            bool isChecked = false;
            TreeNodeCollection nodes = Node.Nodes;
            foreach (TreeNode n in nodes)
            {
                if (n.Checked == true)
                {
                    if (n.Nodes == null || n.Nodes.Count == 0)
                    {
                        isChecked = true;
                    }
                    else
                        isChecked = IsAllChildTreeNodeSelected(n);
                }
                else
                    return false;
            }
            return isChecked;
        }
        /// <summary>
        /// Steps the counter for one node by its Tag and check state and runs ModelMap, without
        /// touching children; a Tag of null would throw here.
        /// </summary>
        private void VerifyTreeNode(TreeNode Node)
        {
            if (Node.Tag.ToString() == "Manufacturer")
            {
                if (Node.Checked)
                    mNumOfManufacturer++;
                else if (mNumOfManufacturer > 0)
                    mNumOfManufacturer--;
            }
            else if (Node.Tag.ToString() == "Device")
            {
                if (Node.Checked)
                    mNumOfDevice++;
                else if (mNumOfDevice > 0)
                    mNumOfDevice--;
            }
            ModelMap(Node);
        }
        //***************************************************************************************
        private void CheckAllChildTreeNode(TreeNode Node)
        {
            if (Node.Tag.ToString() == "Manufacturer")
            {
                if (Node.Checked)
                    mNumOfManufacturer++;
                else if (mNumOfManufacturer > 0)
                    mNumOfManufacturer--;
            }
            else if (Node.Tag.ToString() == "Device")
            {
                if (Node.Checked)
                    mNumOfDevice++;
                else if (mNumOfDevice > 0)
                    mNumOfDevice--;
            }
            ModelMap(Node);
            TreeNodeCollection nodes = Node.Nodes;
            foreach (TreeNode n in nodes)
            {
                if (n.Checked != Node.Checked)
                {
                    n.Checked = Node.Checked;
                    CheckAllChildTreeNode(n);
                }
            }
        }
        /// <summary>
        /// Walks up from a checked node, checking each unchecked ancestor and counting it by its
        /// Tag. It stops at the first ancestor that is already checked, and unchecked nodes change
        /// nothing.
        /// </summary>
        private void CheckParentTreeNode(TreeNode Node)
        {
            if (Node.Checked)
            {
                if ((Node.Parent != null) && (Node.Parent.Checked == false))
                {
                    Node.Parent.Checked = Node.Checked;
                    if (Node.Parent.Tag.ToString() == "Manufacturer")
                        mNumOfManufacturer++;
                    else if (Node.Parent.Tag.ToString() == "Device")
                        mNumOfDevice++;
                    CheckParentTreeNode(Node.Parent);
                }
            }
        }

        /// <summary>
        /// Programmatic Checked changes raise this event with Action Unknown, so returning on it
        /// keeps the recursive helpers from re-entering here; only user-driven checks cascade.
        /// </summary>
        private void treeViewSubscriptions_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown)
                return;
            // Parents are handled first so that a newly checked device gets its manufacturer
            // checked and counted; then the node's own subtree follows.
            CheckParentTreeNode(e.Node);

            CheckAllChildTreeNode(e.Node);
            // Any user change to the tree re-enables Cancel, which Download disables.
            if (!bCancel.Enabled)
            {
                bCancel.Enabled = true;
            }

            if (IsAllTreeNodeSelected())
            {
                checkBoxSelectall.Checked = true;
            }
            else
            {
                checkBoxSelectall.Checked = false;
            }
            UpdateCountInfo();
        }
        /// <summary>
        /// Download depends only on the device counter; the manufacturer count has no effect on it.
        /// </summary>
        private void UpdateCountInfo()
        {
            if (mNumOfDevice == 0)
            {
                bDownload.Enabled = false;
            }
            else
                bDownload.Enabled = true;
        }

        /// <summary>
        /// Recursively adds 1 per checked node by Tag to the counters without resetting them first,
        /// so calling it on a tree already counted adds to the existing totals.
        /// </summary>
        private void CountTreeNode(TreeNode Node)
        {
            if ((string)Node.Tag == "Manufacturer")
            {
                if (Node.Checked)
                    mNumOfManufacturer++;
            }
            else if ((string)Node.Tag == "Device")
            {
                if (Node.Checked)
                    mNumOfDevice++;
            }
            foreach (TreeNode n in Node.Nodes)
            {
                CountTreeNode(n);
            }
        }

        /// <summary>
        /// Passing a null sender shows the file dialog centred and calls ShowDialog(true); a real
        /// click calls ShowDialog(false). Nothing is done while the catalog is missing or busy.
        /// </summary>
        public void bDownload_Click(object sender, EventArgs e)
        {
            if (_driverSubscription.Catalog == null)
                return;
            if (_driverSubscription.Catalog.isDriverCatalogBusy())
            {
                MessageBox.Show("DriverCatalog is busy. Please Download driver(s) later.");
                return;
            }
            // Refreshes the subscription's loose-driver XML from the catalog before the file
            // dialog is built from it.
            _driverSubscription.XmlDocGCLooseDriverList.InnerXml = _driverSubscription.Catalog.GetInnerXmlDocGC2LooseDriverList();
            ListSubcriptionsDriverFileDialog dlg = new ListSubcriptionsDriverFileDialog(_driverSubscription);
            // Merges the models of every device into the dialog's map keyed by DriverFileName; the
            // first model seen for a file name is kept and later ones are skipped. Models must
            // also match a configured driver type.
            Dictionary<string, Collection<Model>>.ValueCollection modelList = _driverSubscription.manufacturerModelMap.Values;
            foreach (Collection<Model> models in modelList)
            {
                for (int i = 0; i < models.Count; i++)
                {
                    Model m = models[i];
                    Model m2;
                    if (!dlg.modelMap.TryGetValue(m.DriverFileName, out m2))
                    {
                        if (isCorrectDriverWithDriverType(m))
                        {
                            dlg.modelMap.Add(m.DriverFileName, m);//Merger together multiple lists(without duplication).
                        }
                    }
                }
            }

            // Saves the subscription before the dialog opens, and disables Cancel.
            _driverSubscription.Serialize();
            bCancel.Enabled = false;

            // Update language for new dialog
            CultureInfo c = Lanterex.Drivers.Catalog.Properties.Settings.Default.CurrentCultureInfo;
            Utility.ChangeControlLanguage(dlg, c);

            if (sender == null)
            {
                dlg.StartPosition = FormStartPosition.CenterScreen;
                dlg.ShowDialog(true);
            }
            else
                dlg.ShowDialog(false);

            // Runs after the file dialog closes, because ShowDialog blocks until then.
            _driverSubscription.Catalog.StartTimerUpdateDriverCatalog();
        }
        /// <summary>
        /// Same merge and display as bDownload_Click, but it does not serialize the subscription
        /// and it always shows the dialog centred with ShowDialog(true).
        /// </summary>
        public void HIDDriversUpdate()
        {
            if (_driverSubscription.Catalog == null)
                return;
            if (_driverSubscription.Catalog.isDriverCatalogBusy())
            {
                MessageBox.Show("DriverCatalog is busy. Please Download driver(s) later.");
                return;
            }
            _driverSubscription.XmlDocGCLooseDriverList.InnerXml = _driverSubscription.Catalog.GetInnerXmlDocGC2LooseDriverList();
            ListSubcriptionsDriverFileDialog dlg = new ListSubcriptionsDriverFileDialog(_driverSubscription);
            Dictionary<string, Collection<Model>>.ValueCollection modelList = _driverSubscription.manufacturerModelMap.Values;
            foreach (Collection<Model> models in modelList)
            {
                for (int i = 0; i < models.Count; i++)
                {
                    Model m = models[i];
                    Model m2;
                    if (!dlg.modelMap.TryGetValue(m.DriverFileName, out m2))
                    {
                        if (isCorrectDriverWithDriverType(m))
                        {
                            dlg.modelMap.Add(m.DriverFileName, m);//Merger together multiple lists(without duplication).
                        }
                    }
                }
            }

            bCancel.Enabled = false;

            // Update language for new dialog
            CultureInfo c = Lanterex.Drivers.Catalog.Properties.Settings.Default.CurrentCultureInfo;
            Utility.ChangeControlLanguage(dlg, c);

                dlg.StartPosition = FormStartPosition.CenterScreen;
                dlg.ShowDialog(true);

                _driverSubscription.Catalog.StartTimerUpdateDriverCatalog();
        }
        /// <summary>
        /// True when any configured driver type accepts the model's file extension, compared
        /// without regard to case; DRIVERTYPE_ALL accepts everything and an empty DriverTypes list
        /// accepts nothing. Example: ETHERNET with "x.PKNP" fails the ".pkn" test but passes
        /// ".pknp".
        /// </summary>
        private bool isCorrectDriverWithDriverType(Model model)
        {
            bool bCorrectDriverWithDriverType = false;

            foreach (driverTypes d in _driverSubscription.DriverTypes)
            {
                if (d == driverTypes.DRIVERTYPE_ALL)
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_ETHERNET) && model.DriverFileName.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase))
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_ETHERNET) && model.DriverFileName.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase))
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_IR) && model.DriverFileName.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase))
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_SERIAL) && model.DriverFileName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase))
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_SERIAL) && model.DriverFileName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase))
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_MLL) && model.DriverFileName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase)
                    && model.SupportedDriverType == 3)
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_HID_SERIAL) && model.DriverFileName.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase))
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
                else if ((d == driverTypes.DRIVERTYPE_HID_USB) && model.DriverFileName.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase))
                {
                    bCorrectDriverWithDriverType = true;
                    break;
                }
            }

            return bCorrectDriverWithDriverType;
        }

        /// <summary>
        /// Opens the proxy settings dialog modally in the current culture; any result it returns is
        /// not read here.
        /// </summary>
        private void bSetProxy_Click(object sender, EventArgs e)
        {
            ProxyServerDialog dlg = new ProxyServerDialog();

            // Update language for new dialog
            CultureInfo c = Lanterex.Drivers.Catalog.Properties.Settings.Default.CurrentCultureInfo;
            Utility.ChangeControlLanguage(dlg, c);

            dlg.ShowDialog();
        }

        /// <summary>
        /// Closes without calling Serialize; changes ModelMap already made to _driverSubscription
        /// stay in memory.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonExpandAll_Click(object sender, EventArgs e)
        {
            treeViewSubscriptions.ExpandAll();
        }
        private void buttonCollapseAll_Click(object sender, EventArgs e)
        {
            treeViewSubscriptions.CollapseAll();
        }
        private void buttonCurrentCollapseAll_Click(System.Object sender, System.EventArgs e)
        {
            treeViewCurrentSelection.CollapseAll();
        }

        private void buttonCurrentExpandAll_Click(System.Object sender, System.EventArgs e)
        {
            treeViewCurrentSelection.ExpandAll();
        }

        /// <summary>
        /// Handled on Click rather than CheckedChanged, so the code that sets
        /// checkBoxSelectall.Checked to match the tree does not start a cascade.
        /// </summary>
        private void checkBoxSelectall_Click(object sender, EventArgs e)
        {
            // Keep user's manufacturer / device-type tab preference
            ManufactureTypeTabSelectAll = checkBoxSelectall.Checked;
            // Check / Uncheck all manufacturers and devices
            CheckAllTreeNode(checkBoxSelectall.Checked);
            // Refreshes Download after the bulk change; CheckAllTreeNode has already adjusted the
            // device counter.
            UpdateCountInfo();
            if (!bCancel.Enabled)
            {
                bCancel.Enabled = true;
            }
        }

        /// <summary>
        /// Saves the auto-subscribe preference to user settings as soon as it is clicked,
        /// independent of Close or Cancel.
        /// </summary>
        private void checkBoxAutoSubscribled_Click(object sender, EventArgs e)
        {
            Lanterex.Drivers.Catalog.Properties.Settings.Default.AutoSubscribled = checkBoxAutoSubscribled.Checked;
            Lanterex.Drivers.Catalog.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Disposes the components container that owns the image list and tooltip, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from localized resources and wires the event handlers.
        /// treeViewSubscriptions is given checkboxes and the AfterCheck handler, while
        /// treeViewCurrentSelection has neither; select-all is wired to both Click and an empty
        /// CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverSubscriptionDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.bCancel = new System.Windows.Forms.Button();
            this.bSetProxy = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.bDownload = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.treeViewSubscriptions = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCollapseAll = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.buttonExpandAll = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.treeViewCurrentSelection = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCurrentExpandAll = new System.Windows.Forms.Button();
            this.buttonCurrentCollapseAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxSelectall = new System.Windows.Forms.CheckBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxAutoSubscribled = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.tableLayoutPanel6);
            this.panel3.Name = "panel3";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.bCancel, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.bSetProxy, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.bClose, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.bDownload, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bSetProxy
            // 
            resources.ApplyResources(this.bSetProxy, "bSetProxy");
            this.bSetProxy.Name = "bSetProxy";
            this.bSetProxy.UseVisualStyleBackColor = true;
            this.bSetProxy.Click += new System.EventHandler(this.bSetProxy_Click);
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            this.bClose.Name = "bClose";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bDownload
            // 
            resources.ApplyResources(this.bDownload, "bDownload");
            this.bDownload.Name = "bDownload";
            this.bDownload.UseVisualStyleBackColor = true;
            this.bDownload.Click += new System.EventHandler(this.bDownload_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel4);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel3);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.treeViewSubscriptions, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel11, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // treeViewSubscriptions
            // 
            this.treeViewSubscriptions.CheckBoxes = true;
            resources.ApplyResources(this.treeViewSubscriptions, "treeViewSubscriptions");
            this.treeViewSubscriptions.Name = "treeViewSubscriptions";
            this.treeViewSubscriptions.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSubscriptions_AfterCheck);
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.buttonCollapseAll, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.buttonExpandAll, 1, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // buttonCollapseAll
            // 
            this.buttonCollapseAll.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonCollapseAll, "buttonCollapseAll");
            this.buttonCollapseAll.ImageList = this.imageList1;
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.UseVisualStyleBackColor = true;
            this.buttonCollapseAll.Click += new System.EventHandler(this.buttonCollapseAll_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "TB_TreeExpandEnabled.bmp");
            this.imageList1.Images.SetKeyName(1, "TB_TreeCollapseEnabled.bmp");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonExpandAll
            // 
            this.buttonExpandAll.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonExpandAll, "buttonExpandAll");
            this.buttonExpandAll.ImageList = this.imageList1;
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.UseVisualStyleBackColor = false;
            this.buttonExpandAll.Click += new System.EventHandler(this.buttonExpandAll_Click);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.treeViewCurrentSelection, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel10, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // treeViewCurrentSelection
            // 
            resources.ApplyResources(this.treeViewCurrentSelection, "treeViewCurrentSelection");
            this.treeViewCurrentSelection.Name = "treeViewCurrentSelection";
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.buttonCurrentExpandAll, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.buttonCurrentCollapseAll, 2, 0);
            this.tableLayoutPanel10.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // buttonCurrentExpandAll
            // 
            this.buttonCurrentExpandAll.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonCurrentExpandAll, "buttonCurrentExpandAll");
            this.buttonCurrentExpandAll.ImageList = this.imageList1;
            this.buttonCurrentExpandAll.Name = "buttonCurrentExpandAll";
            this.buttonCurrentExpandAll.UseVisualStyleBackColor = false;
            this.buttonCurrentExpandAll.Click += new System.EventHandler(this.buttonCurrentExpandAll_Click);
            // 
            // buttonCurrentCollapseAll
            // 
            this.buttonCurrentCollapseAll.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonCurrentCollapseAll, "buttonCurrentCollapseAll");
            this.buttonCurrentCollapseAll.ImageList = this.imageList1;
            this.buttonCurrentCollapseAll.Name = "buttonCurrentCollapseAll";
            this.buttonCurrentCollapseAll.UseVisualStyleBackColor = true;
            this.buttonCurrentCollapseAll.Click += new System.EventHandler(this.buttonCurrentCollapseAll_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.checkBoxAutoSubscribled, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxSelectall, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.label3, 1, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // checkBoxSelectall
            // 
            resources.ApplyResources(this.checkBoxSelectall, "checkBoxSelectall");
            this.checkBoxSelectall.Name = "checkBoxSelectall";
            this.checkBoxSelectall.UseVisualStyleBackColor = true;
            this.checkBoxSelectall.Click += new System.EventHandler(this.checkBoxSelectall_Click);
            this.checkBoxSelectall.CheckedChanged += new System.EventHandler(this.checkBoxSelectall_CheckedChanged);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxAutoSubscribled
            // 
            resources.ApplyResources(this.checkBoxAutoSubscribled, "checkBoxAutoSubscribled");
            this.checkBoxAutoSubscribled.Name = "checkBoxAutoSubscribled";
            this.checkBoxAutoSubscribled.UseVisualStyleBackColor = true;
            this.checkBoxAutoSubscribled.Click += new System.EventHandler(this.checkBoxAutoSubscribled_Click);
            // 
            // DriverSubscriptionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DriverSubscriptionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DriverSubscriptionDialog_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
