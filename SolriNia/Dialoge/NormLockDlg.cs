/*
 * Shows a tree of norm entries and lets the user lock and unlock them, keeping each lock as a
 * backslash-joined path key under "*ATH_NORM_LOCK*"/"LOCK" in the config. DlgInit reads the
 * current "*NM*"/"STACK" selection, adjusts it against the "*NORM_PARM*" filter and the release
 * mask, builds the tree with createTree, then refreshes icons and controls. Every tree selection
 * and button click goes through ath_norm_lock_action, which changes the config and then reruns
 * ath_norm_lock_defaults0 for icons and ath_norm_lock_defaults for buttons and the label. The
 * static Obj_StrArrayStr list maps tree nodes and paths both ways, and the m_defaults_is_running
 * flag makes the action handler return early while a refresh routine runs.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Dialoge;
using static Cpl_Net.Main;
namespace SolriNia.Dialoge {
    public class NormLockDlg : CplForm {
        /// <summary>
        /// Shared by every instance of the dialog; createTree clears and refills it on each build
        /// that starts at the root, and its index order matches the order in which tree nodes were
        /// added.
        /// </summary>
        public static Obj_StrArrayStr m_objLst = new Obj_StrArrayStr();
        #region Windows-generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button unlock_btn;
        private Button lock_btn;
        private Button unlock_all_btn;
        private TreeView obj_tv;
        private Label msg_lbl;
        /// <summary>
        /// Holds the four node icons that DlgInit adds: index 0 plain, 1 released or attention, 2
        /// locked (or partially released while the tree is built), and 3 an ancestor of a locked
        /// entry.
        /// </summary>
        private ImageList imageList1;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Generated code.")]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.unlock_btn = new System.Windows.Forms.Button();
            this.unlock_all_btn = new System.Windows.Forms.Button();
            this.obj_tv = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.msg_lbl = new System.Windows.Forms.Label();
            this.lock_btn = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point( 163, 437 );

            this.panel4.TabIndex = 0;
            // 
            // unlock_btn
            // 
            this.unlock_btn.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.unlock_btn.Location = new System.Drawing.Point(148, 407);
            this.unlock_btn.Name = "unlock_btn";
            this.unlock_btn.Size = new System.Drawing.Size(120, 23);
            this.unlock_btn.TabIndex = 3;
            this.unlock_btn.Text = "Entsperren";
            this.unlock_btn.UseVisualStyleBackColor = true;
            this.unlock_btn.Click += new System.EventHandler(this.unlock_btn_Click);
            // 
            // unlock_all_btn
            // 
            this.unlock_all_btn.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.unlock_all_btn.Location = new System.Drawing.Point(274, 407);
            this.unlock_all_btn.Name = "unlock_all_btn";
            this.unlock_all_btn.Size = new System.Drawing.Size(120, 23);
            this.unlock_all_btn.TabIndex = 4;
            this.unlock_all_btn.Text = "Alle Entsperren";
            this.unlock_all_btn.UseVisualStyleBackColor = true;
            this.unlock_all_btn.Click += new System.EventHandler(this.unlock_all_btn_Click);
            // 
            // obj_tv
            // 
            this.obj_tv.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.obj_tv.HideSelection = false;
            this.obj_tv.ImageIndex = 0;
            this.obj_tv.ImageList = this.imageList1;
            this.obj_tv.Location = new System.Drawing.Point(12, 6);
            this.obj_tv.Name = "obj_tv";
            this.obj_tv.SelectedImageIndex = 0;
            this.obj_tv.Size = new System.Drawing.Size(381, 379);
            this.obj_tv.StateImageList = this.imageList1;
            this.obj_tv.TabIndex = 1;
            this.obj_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.obj_tv_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // msg_lbl
            // 
            this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(12, 390);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(26, 13);
            this.msg_lbl.TabIndex = 5;
            this.msg_lbl.Text = "msg";
            // 
            // lock_btn
            // 
            this.lock_btn.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lock_btn.Location = new System.Drawing.Point(22, 407);
            this.lock_btn.Name = "lock_btn";
            this.lock_btn.Size = new System.Drawing.Size(120, 23);
            this.lock_btn.TabIndex = 2;
            this.lock_btn.Text = "Sperren";
            this.lock_btn.UseVisualStyleBackColor = true;
            this.lock_btn.Click += new System.EventHandler(this.lock_btn_Click);
            // 
            // AthNormLockDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 407, 468);

            this.Controls.Add(this.msg_lbl);
            this.Controls.Add(this.obj_tv);
            this.Controls.Add(this.unlock_all_btn);
            this.Controls.Add(this.unlock_btn);
            this.Controls.Add(this.lock_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size( 413, 494);
            this.Name = "AthNormLockDlg";
            this.Text = "Normen sperren";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lock_btn, 0);
            this.Controls.SetChildIndex(this.unlock_btn, 0);
            this.Controls.SetChildIndex(this.unlock_all_btn, 0);
            this.Controls.SetChildIndex(this.obj_tv, 0);
            this.Controls.SetChildIndex(this.msg_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public NormLockDlg() {
            InitializeComponent();
            // Set only after the designer controls exist.
            m_isInitialized = true;
        }

        #region Overrides

        public override void DlgInit() {
            setFormText("ATH_0000_100", "Normen sperren");
            m_helpTopic = "ath_norm_lock";
            m_bez = "NORM_LOCK";

            setRscMAP();
            setHelpMAP();

            // The order of these Add calls fixes the icon indices 0 to 3 that the other methods
            // assign.
            imageList1.Images.Add(Properties.Resources.empty);
            imageList1.Images.Add(Properties.Resources.attention_small);
            imageList1.Images.Add(Properties.Resources.schloß01_small);
            imageList1.Images.Add(Properties.Resources.schloß02_small);

            obj_tv.ImageList = imageList1;
            obj_tv.ImageIndex = 0;
            obj_tv.SelectedImageIndex = 0;

            // STACK may be stored as a string array or as a single string; the single string is
            // wrapped into a one-element array, and "BAR" is the default when neither read
            // succeeds. The action handler and ath_norm_lock_defaults repeat this pattern.
            var stack = new string[] {};
            if (!cfgGet(new object[] {"*NM*", "STACK"}, ref stack)) {
                var s = "";
                if (cfgGet(new object[] {"*NM*", "STACK"}, ref s))
                    stack = new[] {s};
                else
                    stack = new[] {"BAR"};
            }

            // With one filter entry, a STACK rooted at the filtered root moves to the other root
            // (filter {"BAR"} and stack {"BAR","X"} give {"PIECE"}), because createTree skips
            // filtered roots. With two entries STACK is cleared, and otherwise it is written back
            // unchanged.
            var filter = new string[] {};
            cfgGet(new object[] {"*NORM_PARM*", "FILTER"}, ref filter);
            if (filter.Length == 1) {
                if (filter[0] == "BAR" && stack[0] == "BAR")
                    stack = new[] {"PIECE"};
                else if (filter[0] == "PIECE" && stack[0] == "PIECE") stack = new[] {"BAR"};
                cfgSet(new object[] {"*NM*", "STACK"}, stack);
            } else if (filter.Length == 2) {
                cfgSet(new object[] {"*NM*", "STACK"}, (object) null);
            } else {
                cfgSet(new object[] {"*NM*", "STACK"}, stack);
            }

            // When dXlogand of the configured release mask and the selected node's RELEASE value
            // is non-empty, the selection moves to a root: "BAR" unless the single filter entry is
            // "BAR", in which case "PIECE".
            var rel_Num = "";
            cfgGet("_ATH_NM_REL", ref rel_Num);
            var rel = "";
            var nli = normGet(CplArray.Append(stack, new[] {"", "RELEASE"}));
            if (nli != null) nli.get(null, ref rel);
            if (dXlogand(rel_Num, rel) != "") {
                if (filter.Length == 1) {
                    if (filter[0] != "BAR")
                        stack = new[] {"BAR"};
                    else
                        stack = new[] {"PIECE"};
                    cfgSet(new object[] {"*NM*", "STACK"}, stack);
                } else {
                    cfgSet(new object[] {"*NM*", "STACK"}, new[] {"BAR"});
                }
            }

            // An empty stack with a null parent starts the build at the top level and clears
            // m_objLst first.
            createTree(new string[] {}, null, filter);

            // Icons are set first, then the buttons and the lock count for the current selection.
            ath_norm_lock_defaults0();
            ath_norm_lock_defaults();
        }

        #endregion

        /// <summary>
        /// Pairs each control name with a resource key and a default text, then passes the form's
        /// controls to upd with "RSC"; the OK and Cancel buttons come from the CplForm base.
        /// </summary>
        private void setRscMAP() {
            RSC_MAP.Add(new CtrlResourceItem(lock_btn.Name, "ATH_0000_101", "Sperren"));
            RSC_MAP.Add(new CtrlResourceItem(unlock_btn.Name, "ATH_0000_102", "Entsperren"));
            RSC_MAP.Add(new CtrlResourceItem(unlock_all_btn.Name, "ATH_0000_103", "Alle Entsperren"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", Controls);
        }

        /// <summary>
        /// Registers help texts for the base form's OK, Cancel and Help buttons under their
        /// resource keys.
        /// </summary>
        private void setHelpMAP() {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017",
                "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019",
                "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020",
                "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// This handler and the three click handlers below only pass a key naming the action to
        /// ath_norm_lock_action.
        /// </summary>
        private void obj_tv_AfterSelect(object sender, TreeViewEventArgs e) {
            ath_norm_lock_action("obj");
        }

        private void lock_btn_Click(object sender, EventArgs e) {
            ath_norm_lock_action("lock");
        }

        private void unlock_btn_Click(object sender, EventArgs e) {
            ath_norm_lock_action("unlock");
        }

        private void unlock_all_btn_Click(object sender, EventArgs e) {
            ath_norm_lock_action("unlock_all");
        }

        /// <summary>
        /// Returns at once while a refresh routine is running, so tree changes made during a
        /// refresh do not trigger further actions.
        /// </summary>
        private void ath_norm_lock_action(string key) {
            if (m_defaults_is_running) return;

            var stack = new string[] {};
            if (!cfgGet(new object[] {"*NM*", "STACK"}, ref stack)) {
                var s = "";
                if (cfgGet(new object[] {"*NM*", "STACK"}, ref s))
                    stack = new[] {s};
                else
                    stack = new[] {"BAR"};
            }

            // A stored STACK that matches no tree entry falls back to the first element of the
            // first entry's path, so a stale {"BAR","X"} with a first entry of {"PIECE"} becomes
            // {"PIECE"}.
            var hit = false;
            for (var i = 0; i < m_objLst.m_path.Length; ++i) {
                if (CplArray.Equals<string>(m_objLst.m_path[i], stack)) {
                    hit = true;
                    break;
                }
            }

            if (!hit && m_objLst.len() > 0) {
                stack = new string[] { };
                stack = CplArray.Append(stack, m_objLst.m_path[0][0]);
            }

            // Stores the selected node's path as the new STACK; a node not found in the list
            // leaves the path empty. normGenInit(false) runs only when the node's TYPE is "NORM".
            if (key == "obj") {
                var sel = obj_tv.SelectedNode;
                var p = new string[] {};
                m_objLst.getPath(sel, ref p);
                cfgSet(new object[] {"*NM*", "STACK"}, p);
                var type = "";
                var nli = normGet(CplArray.Append(p, new[] {"", "TYPE"}));
                if (nli != null)
                    if (nli.get(null, ref type))
                        if (type == "NORM")
                            normGenInit(false);
                ath_norm_lock_defaults();
            } else if (key == "lock") {
                cpl_norm_unlock_subs(stack);
                cfgSet(new object[] {"*ATH_NORM_LOCK*", "LOCK", cpl.lst_key(stack, "\\")}, 1);
                ath_norm_lock_defaults0();
                ath_norm_lock_defaults();
            } else if (key == "unlock") {
                // Removes only this exact key; a lock held by an ancestor stays in force.
                cfgSet(new object[] {"*ATH_NORM_LOCK*", "LOCK", cpl.lst_key(stack, "\\")}, (object) null);
                ath_norm_lock_defaults0();
                ath_norm_lock_defaults();
            } else if (key == "unlock_all") {
                // Deleting the whole LOCK node removes every lock at once.
                cfgSet(new object[] {"*ATH_NORM_LOCK*", "LOCK"}, (object) null);
                ath_norm_lock_defaults0();
                ath_norm_lock_defaults();
            }
        }

        /// <summary>
        /// Seeds "*NM*" from "*ATH_OBJ_PROP*"/"*DIN*" when it has no keys, and resets DSP to the
        /// first of normTypes when the stored value is not one of them. It then sets each tree
        /// entry's icon, then marks the ancestors of locked entries.
        /// </summary>
        private void ath_norm_lock_defaults0() {
            m_defaults_is_running = true;

            var keys = new object[] {};
            var nm = cfgGet("*NM*");
            nm?.getKeyList(ref keys);
            if (keys.Length == 0) {
                var dXobj = cfgGet(new object[] {"*ATH_OBJ_PROP*", "*DIN*"});
                cfgSet("*NM*", dXobj);
                normObjRelease(normGen());
            }

            var dsp = "";
            cfgGet(new object[] {"*NM*", "DSP"}, ref dsp);
            var types = normTypes();
            if (CplArray.IndexOf(types, dsp) == -1) dsp = types[0];
            cfgSet(new object[] {"*NM*", "DSP"}, dsp);

            // Per entry: icon 2 if the entry or any ancestor holds a lock, else 1 if its RELEASE
            // has the "8" bit set according to dXlogand, else 0.
            for (var i = 0; i < m_objLst.len(); ++i) {
                var path = m_objLst.m_path[i];
                var lock_found = false;
                var lock_tmp = 0;
                // Drops the last element on each pass, so {"BAR","A","B"} checks "BAR\A\B", then
                // "BAR\A", then "BAR", and stops at the first key found.
                for (; path.Length > 0 && !lock_found; path = CplArray.RemoveAt(path, path.Length - 1)) {
                    var key1 = cpl.lst_key(path, "\\");
                    if (cfgGet(new object[] {"*ATH_NORM_LOCK*", "LOCK", key1}, ref lock_tmp)) lock_found = true;
                }

                var item = m_objLst.m_hTreeItem[i];
                if (lock_found) {
                    item.ImageIndex = 2;
                    item.SelectedImageIndex = 2;
                    continue;
                }

                var release = "";
                var nli = normGet(CplArray.Append(m_objLst.m_path[i], new[] {"", "RELEASE"}));
                if (nli != null) nli.get(null, ref release);
                var released = "8";
                if (dXlogand(released, release) == released) {
                    item.ImageIndex = 1;
                    item.SelectedImageIndex = 1;
                    continue;
                }

                item.ImageIndex = 0;
                item.SelectedImageIndex = 0;
            }

            // Runs after the per-entry loop, so icon 3 on an ancestor replaces whatever icon that
            // loop gave it.
            if (cfgGet(new object[] {"*ATH_NORM_LOCK*", "LOCK"}) != null) {
                var lock_node = cfgGet(new object[] {"*ATH_NORM_LOCK*", "LOCK"});
                var lockKeys = new object[] {};
                if (lock_node != null) lock_node.getKeyList(ref lockKeys);
                for (var i = 0; i < lockKeys.Length; i++) {
                    // Lock keys are split back into paths on the same backslash used to build
                    // them.
                    var key1 = ((string) lockKeys[i]).Split('\\');
                    // When the path has no tree entry, hit stays this new node with no parent, and
                    // the while loop below does nothing.
                    var hit = new TreeNode();
                    m_objLst.getHTreeItem(key1, ref hit);
                    if (hit != null) {
                        var p = hit.Parent;
                        while (p != null) {
                            p.ImageIndex = 3;
                            p.SelectedImageIndex = 3;
                            p = p.Parent;
                        }
                    }
                }
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Repeats the STACK read and fallback of the action handler, then sets the buttons from
        /// the lock state of the selection and of its ancestors.
        /// </summary>
        private void ath_norm_lock_defaults() {
            m_defaults_is_running = true;

            var stack = new string[] {};
            if (!cfgGet(new object[] {"*NM*", "STACK"}, ref stack)) {
                var s = "";
                if (cfgGet(new object[] {"*NM*", "STACK"}, ref s))
                    stack = new[] {s};
                else
                    stack = new[] {"BAR"};
            }

            var hit = false;
            for (var i = 0; i < m_objLst.m_path.Length; ++i) {
                if (CplArray.Equals<string>(m_objLst.m_path[i], stack)) {
                    hit = true;
                    break;
                }
            }

            if (!hit && m_objLst.len() > 0) {
                stack = new string[] { };
                stack = CplArray.Append(stack, m_objLst.m_path[0][0]);
            }

            obj_tv.Select();
            obj_tv.Enabled = true;

            // The prefix walk runs on a copy of stack; lock_found is set if the selection or any
            // of its ancestors holds a lock, while curr_lock checks only the exact key.
            var lock_found = false;
            var tmp = new string[stack.Length];
            if (stack.Length > 0)
                Array.Copy(stack, tmp, stack.Length);
            var key2 = cpl.lst_key(stack, "\\");
            var lock_tmp = 0;
            for (; tmp.Length > 0 && !lock_found; tmp = CplArray.RemoveAt(tmp, tmp.Length - 1)) {
                var key1 = cpl.lst_key(tmp, "\\");
                if (cfgGet(new object[] {"*ATH_NORM_LOCK*", "LOCK", key1}, ref lock_tmp)) lock_found = true;
            }

            var curr_lock = cfgGet(new object[] {"*ATH_NORM_LOCK*", "LOCK", key2}, ref lock_tmp);
            // A root entry can be neither locked nor unlocked here. An exact lock enables only
            // Unlock; a lock inherited from an ancestor disables both; an entry with no lock
            // enables only Lock.
            if (stack.Length == 1) {
                lock_btn.Enabled = false;
                unlock_btn.Enabled = false;
            } else if (curr_lock) {
                lock_btn.Enabled = false;
                unlock_btn.Enabled = true;
            } else if (lock_found) {
                lock_btn.Enabled = false;
                unlock_btn.Enabled = false;
            } else {
                lock_btn.Enabled = true;
                unlock_btn.Enabled = false;
            }

            // Counts only the direct keys under LOCK, that is one per lock set, so three locks
            // show "3" before the message text.
            var lock_node = cfgGet(new object[] {"*ATH_NORM_LOCK*", "LOCK"});
            var lockKeys = new object[] {};
            if (lock_node != null) lock_node.getKeyList(ref lockKeys);
            unlock_all_btn.Enabled = lockKeys.Length > 0;

            msg_lbl.Text = lockKeys.Length + " " + getMsg("ATH_0000_104", "Objekt(e) gesperrt");

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Recursive tree builder. It returns false, with nothing added, when the path's first
        /// element is in the filter; otherwise it adds a node for stack when the rules allow, then
        /// recurses into the children that normDir lists.
        /// </summary>
        private bool createTree(string[] stack, TreeNode hParent, string[] filter) {
            if (stack.Length > 0 && CplArray.Contains(filter, stack[0])) return false;

            var norm_order = false;
            // Without "_ATH_NORM_ORDER" the release-mask rules apply, and "_ATH_NM_REL" is created
            // with "f" if missing; with it, the ORDER-based rules apply.
            var dis_filter = cfgGet("_ATH_NORM_ORDER");
            if (dis_filter == null) {
                var rel_num = "";
                if (!cfgGet("_ATH_NM_REL", ref rel_num)) cfgSet("_ATH_NM_REL", rel_num = "f");
            } else
                norm_order = true;

            if (stack.Length == 0)
                m_objLst.clear();

            var sel = new string[] {};
            if (!cfgGet(new object[] {"*NM*", "STACK"}, ref sel)) {
                var s = "";
                if (cfgGet(new object[] {"*NM*", "STACK"}, ref s))
                    sel = new[] {s};
                else
                    sel = new[] {"BAR"};
            }

            var itemPath = new string[] {};
            var stackItem = new string[] {};
            var hParentIn = hParent;

            // stackItem is an element-by-element copy of stack, used only for the normDir call
            // below.
            if (stack.Length > 0) {
                stackItem = new[] {stack[0]};
                for (var j = 1; j < stack.Length; ++j)
                    stackItem = CplArray.Append(stackItem, stack[j]);
                var txt = normTreeTxt(stack);

                itemPath = stack;
                itemPath = CplArray.Append(itemPath, new[] {"", "TYPE"});

                var type = "";
                var nli = normGet(itemPath);
                if (nli != null) nli.get(null, ref type);

                var rel_num = "";
                cfgGet("_ATH_NM_REL", ref rel_num);

                var release = "";
                itemPath = stack;
                itemPath = CplArray.Append(itemPath, new[] {"", "RELEASE"});
                nli = normGet(itemPath);
                if (nli != null) nli.get(null, ref release);

                if (!norm_order) {
                    var released = "8";
                    var partiallyReleased = "4";
                    // A node is added only when the mask is not "ff7", the text is non-empty, and
                    // dXlogand of mask and RELEASE is empty. Icon 1 marks the "8" release bit and
                    // icon 2 the "4" bit.
                    if (rel_num != "ff7" && txt != "" && dXlogand(rel_num, release) == "") {
                        hParent = hParent == null ? obj_tv.Nodes.Add(txt) : hParent.Nodes.Add(txt);

                        if (dXlogand(released, release) == released) {
                            hParent.ImageIndex = 1;
                            hParent.SelectedImageIndex = 1;
                        }
                        else if (dXlogand(partiallyReleased, release) == partiallyReleased) {
                            hParent.ImageIndex = 2;
                            hParent.SelectedImageIndex = 2;
                        }

                        m_objLst.append(stack, txt, hParent);
                        if (CplArray.Equals<string>(stack, sel)) obj_tv.SelectedNode = hParent;
                    } else {
                        // A selected path that gets no node of its own selects the first node
                        // added so far instead.
                        if (CplArray.Equals<string>(stack, sel)) {
                            if (m_objLst.m_hTreeItem.Length > 0) obj_tv.SelectedNode = m_objLst.m_hTreeItem[0];
                        }
                    }
                } else if (norm_order) {
                    var nodeOrder = "";
                    var nli1 = normGenFromStack(stack);
                    if (nli1 != null)
                        nli1.get("ORDER", ref nodeOrder);

                    // In ORDER mode categories and groups are kept, and other entries are kept
                    // only with both text and an ORDER value; the node is still added only when
                    // its text is non-empty.
                    if (type == "CATEGORY" || type == "GROUP" || (txt != "" && nodeOrder != "")) {
                        if (txt != "") {
                            hParent = hParent == null ? obj_tv.Nodes.Add(txt) : hParent.Nodes.Add(txt);
                            m_objLst.append(stack, txt, hParent);
                            if (CplArray.Equals<string>(stack, sel)) obj_tv.SelectedNode = hParent;
                        }
                    } else {
                        if (CplArray.Equals<string>(stack, sel)) {
                            if (m_objLst.m_hTreeItem.Length > 0) obj_tv.SelectedNode = m_objLst.m_hTreeItem[0];
                        }
                    }
                }

                // Entries that are not categories or groups are never expanded. A category or
                // group whose RELEASE passes the mask ("7" in ORDER mode) returns here without
                // expanding.
                if (type != "CATEGORY" && type != "GROUP") return true;
                if (!norm_order) {
                    if (release != null && dXlogand(rel_num, release) != "" && (type == "CATEGORY" || type == "GROUP"))
                        return true;
                } else {
                    var filterSetting = "7";
                    if (dXlogand(filterSetting, release) != "" && (type == "CATEGORY" || type == "GROUP")) return true;
                }
            }

            // normDir gets null at the root. Children attach to hParent, which is the node just
            // added, or the inherited parent when none was added, so they hang under their nearest
            // shown ancestor.
            var dir = normDir(stackItem.Length == 0 ? null : stackItem);
            if (dir != null)
                for (var i = 0; i < dir.Length; i++) {
                    itemPath = stack;
                    itemPath = CplArray.Append(itemPath, (string) dir[i]);
                    createTree(itemPath, hParent, filter);
                }

            // A category or group added here that ends with no children is removed. Its list entry
            // is the last one, because any descendant still in the list would be a child node, so
            // removing the last index drops exactly this entry.
            if (hParent != null && hParent != hParentIn && hParent.Nodes.Count == 0) {
                if (m_objLst.len() > 0) {
                    m_objLst.removeAt(m_objLst.len() - 1);
                    hParent.Remove();
                }
            }

            return true;
        }

        /// <summary>
        /// For a category or group, removes the lock key of every descendant, depth first, but
        /// leaves the key of stack itself; other types change nothing.
        /// </summary>
        private void cpl_norm_unlock_subs(string[] stack) {
            var type = "";
            var nli = normGet(CplArray.Append(stack, new[] {"", "TYPE"}));
            if (nli != null && nli.get(null, ref type) && (type == "CATEGORY" || type == "GROUP"))
            {
                foreach (var dir in normDir(stack))
                {
                    var n = CplArray.Append(stack, (string) dir);
                    var key = cpl.lst_key(n, "\\");
                    var lock_tmp = 0;
                    if (cfgGet(new object[] { "*ATH_NORM_LOCK*", "LOCK", key }, ref lock_tmp))
                        cfgSet(new object[] { "*ATH_NORM_LOCK*", "LOCK", key }, (object) null);
                    cpl_norm_unlock_subs(n);
                }
            }
        }
    }

    /// <summary>
    /// Keeps three parallel arrays in which one index ties a path, its display text and its tree
    /// node together; append, removeAt and clear always change all three. clear sets them to empty
    /// arrays, and createTree calls it at the start of each root build.
    /// </summary>
    public class Obj_StrArrayStr{
    public bool append(string[] path, string txt, TreeNode item) {
    m_path = CplArray.Append(m_path, path);
    m_txt = CplArray.Append(m_txt, txt);
    m_hTreeItem = CplArray.Append(m_hTreeItem, item);

    return true;
}

/// <summary>
/// Compares paths element by element and returns the text of the first match; txt is left unchanged
/// when none matches.
/// </summary>
public bool getTxt(string[] path, ref string txt) {
    for (var i = 0; i < m_path.Length; i++)
        if (CplArray.Equals<string>(m_path[i], path)) {
            txt = m_txt[i];
            return true;
        }

    return false;
}

/// <summary>
/// Matches on display text, so with duplicate texts the first entry's path wins.
/// </summary>
public bool getPath(string txt, ref string[] path) {
    for (var i = 0; i < m_path.Length; i++)
        if (m_txt[i] == txt) {
            path = m_path[i];
            return true;
        }

    return false;
}

/// <summary>
/// Matches the node by reference, so only the node object stored by append is found.
/// </summary>
public bool getPath(TreeNode item, ref string[] path) {
    for (var i = 0; i < m_path.Length; i++)
        if (m_hTreeItem[i] == item) {
            path = m_path[i];
            return true;
        }

    return false;
}

/// <summary>
/// Returns the node of the first entry whose path equals the given one element by element; item
/// keeps its prior value when none matches.
/// </summary>
public bool getHTreeItem(string[] path, ref TreeNode item) {
    for (var i = 0; i < m_path.Length; i++)
        if (CplArray.Equals<string>(m_path[i], path)) {
            item = m_hTreeItem[i];
            return true;
        }

    return false;
}

/// <summary>
/// An index past the end returns false and leaves all three arrays unchanged.
/// </summary>
public bool removeAt(int index) {
    if (index > m_path.Length - 1) return false;
    m_path = CplArray.RemoveAt(m_path, index);
    m_txt = CplArray.RemoveAt(m_txt, index);
    m_hTreeItem = CplArray.RemoveAt(m_hTreeItem, index);
    return true;
}

public bool clear() {
    m_path = new string[0][];
    m_txt = new string[0];
    m_hTreeItem = new TreeNode[0];
    return true;
}

public int len() {
    return m_path.Length;
}
public string[][] m_path;
public string[] m_txt;
public TreeNode[] m_hTreeItem;
    }
}
