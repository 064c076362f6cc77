/*
 * Modal WinForms dialog that lists the devices reported by USBConnection.GetDevicePaths and lets
 * the user pick one. Each row shows the model name, carries the hardware ID as its second column
 * and keeps the device path in its tooltip. Loading the form, or pressing Search, rebuilds the
 * list and preselects the row whose path equals the current DevicePath. OK copies the selected row
 * into DevicePath, HardwareID and ModelName, or empties them when nothing is selected, while
 * Cancel leaves them as they were. DevicePath only accepts an empty string or a path that contains
 * a fixed GUID text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// USB設定フォーム
    /// </summary>
    internal class USBSettingForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 「閉じる」ボタン
        /// </summary>
        private System.Windows.Forms.Button button_Cancel;

        /// <summary>
        /// 「OK」ボタン
        /// </summary>
        private System.Windows.Forms.Button button_OK;

        /// <summary>
        /// 「デバイス検索」ボタン
        /// </summary>
        private System.Windows.Forms.Button button_Search;

        /// <summary>
        /// デバイス情報表示用リストビュー
        /// </summary>
        private System.Windows.Forms.ListView listView_DeviceInfo;

        /// <summary>
        /// デバイスパス
        /// </summary>
        private string _devicePath;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when it was assigned; base.Dispose then
            // releases the buttons and list view held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Search = new System.Windows.Forms.Button();
            this.listView_DeviceInfo = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(200, 152);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(106, 152);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 23);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Search
            // 
            this.button_Search.Location = new System.Drawing.Point(12, 152);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(80, 23);
            this.button_Search.TabIndex = 2;
            this.button_Search.Text = "Search";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // listView_DeviceInfo
            // 
            this.listView_DeviceInfo.FullRowSelect = true;
            this.listView_DeviceInfo.HideSelection = false;
            this.listView_DeviceInfo.Location = new System.Drawing.Point(12, 12);
            this.listView_DeviceInfo.Name = "listView_DeviceInfo";
            this.listView_DeviceInfo.ShowItemToolTips = true;
            this.listView_DeviceInfo.Size = new System.Drawing.Size(268, 128);
            this.listView_DeviceInfo.TabIndex = 3;
            this.listView_DeviceInfo.UseCompatibleStateImageBehavior = false;
            this.listView_DeviceInfo.View = System.Windows.Forms.View.Details;
            // 
            // USBSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 188);
            this.Controls.Add(this.listView_DeviceInfo);
            this.Controls.Add(this.button_Search);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USBSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting USB";
            this.Load += new System.EventHandler(this.USBSettingForm_Load);
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンストラクタ
        /// <summary>
        /// USB設定フォームオブジェクトを初期化する。
        /// </summary>
        public USBSettingForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Runs after InitializeComponent so that the three properties start as empty strings
            // rather than null; the empty DevicePath passes the setter's check.
            Reset();
        }
        #endregion

        #region Reset
        /// <summary>
        ///内部変数の初期化を行います。
        /// </summary>
        public void Reset()
        {
            DevicePath = "";
            HardwareID = "";
            ModelName = "";
        }
        #endregion


        #region プロパティ
        /// <summary>
        /// ダイアログを開いて取得したデバイスパスを取得・設定します。
        /// </summary>
        public string DevicePath
        {
            get
            {
                return _devicePath;
            }
            set
            {
                // Accepts either the empty string or any string containing the GUID text; a null
                // value fails at value.Length before the check is made.
                if (0 == value.Length || -1 != value.IndexOf("a5dcbf10-6530-11d2-901f-00c04fb951ed"))
                {
                    _devicePath = value;
                }
                else
                {
                    // A rejected value leaves the field holding its previous path.
                    throw new BarcodePrinterIllegalArgumentException();
                }
            }
        }

        private string m_BarCodePrinterHardwareID;

        public string HardwareID
        {
            get { return m_BarCodePrinterHardwareID; }
            // Private setter, so only Reset and the OK handler change this value.
            private set { m_BarCodePrinterHardwareID = value; }
        }

        private string m_BarCodePrinterModelName;

        public string ModelName
        {
            get { return m_BarCodePrinterModelName; }
            // Private setter, so only Reset and the OK handler change this value.
            private set { m_BarCodePrinterModelName = value; }
        }
        #endregion

        #region USB設定フォームロード処理
        /// <summary>
        /// USB設定フォーム初期化処理
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        private void USBSettingForm_Load(object sender, System.EventArgs e)
        {
            #region ローカル変数

            /// カラムヘッダー
            ColumnHeader columnHeader_DeviceID = null;

            /// カラムヘッダー
            ColumnHeader columnHeader_DeviceName = null;

            /// デバイスIDリスト
            string[] deviceIDArray;

            /// デバイスパスリスト
            string[] devicePathArray;

            #endregion

            // Any exception while building the list is swallowed; rows already added stay, and the
            // finally block still runs.
            try
            {
                #region カラムヘッダー作成

                // Column order matters: the first column is the item text (model name) and the
                // second is SubItems[1] (hardware ID), which the OK handler reads back by index.
                columnHeader_DeviceName = new ColumnHeader() { Text = "Model Name", TextAlign = HorizontalAlignment.Right, Width = 150 };
                columnHeader_DeviceID = new ColumnHeader() { Text = "Hardware ID", TextAlign = HorizontalAlignment.Left, Width = 200 };

                #endregion

                #region listView_DeviceInfo

                // Suspends repainting while the columns and rows are rebuilt; the matching
                // EndUpdate is in finally.
                this.listView_DeviceInfo.BeginUpdate();
                // Clearing the columns as well keeps repeated loads from Search from stacking
                // duplicate headers.
                this.listView_DeviceInfo.Columns.Clear();
                this.listView_DeviceInfo.Items.Clear();
                this.listView_DeviceInfo.Columns.AddRange(new ColumnHeader[] { columnHeader_DeviceName, columnHeader_DeviceID });

                /// デバイスIDを取得
                deviceIDArray = new String[0];

                /// モデル名リストを取得
                string[] modelNameArray = new string[0];

                /// デバイスパスリストを取得
                devicePathArray = USBConnection.GetDevicePaths(ref deviceIDArray, ref modelNameArray);

                /// デバイスパスリスト及びデバイスIDを表示
                for (int i = 0; i < devicePathArray.Length; i++)
                {
                    ListViewItem item = new ListViewItem();
                    // The loop is bounded by the path array, so the ID and model-name arrays must
                    // be at least as long; a shorter one throws, and the catch ends the listing
                    // there.
                    item.Text = modelNameArray[i];
                    // The path is held only in the tooltip, and both the OK handler and the
                    // preselection below read it back from ToolTipText.
                    item.ToolTipText = devicePathArray[i];
                    item.SubItems.Add(deviceIDArray[i]);
                    this.listView_DeviceInfo.Items.Add(item);
                }

                #endregion
            }
            catch
            {
            }
            finally
            {
                // Ended here, so a failed listing does not leave the list frozen.
                this.listView_DeviceInfo.EndUpdate();

                #region 追加テスト
                // setItem falls back to row 0, and nTest ends as the last row index, or -1 when
                // the list is empty.
                int setItem = 0;
                int nTest = -1;

                foreach (ListViewItem Items in this.listView_DeviceInfo.Items)
                {
                    nTest++;
                    // When several rows share the same path, the last of them is the one selected.
                    if (Items.ToolTipText == DevicePath)
                    {
                        setItem = nTest;
                    }
                }

                // Whenever the list has rows, one row is selected: the matching row, or the first
                // row when DevicePath is empty or not listed. Example: three rows with a path
                // matching row 1 give nTest 2 and setItem 1.
                if (-1 != nTest)
                {
                    ListViewItem setItems = this.listView_DeviceInfo.Items[setItem];
                    setItems.Selected = true;
                    // Scrolls the chosen row to the top and focuses the list so the selection is
                    // visible.
                    this.listView_DeviceInfo.TopItem = setItems;
                    this.listView_DeviceInfo.Select();

                }
                #endregion



            }
        }
        #endregion


        #region デバイスサーチボタン押下 button_Search_Click
        /// <summary>
        /// デバイスサーチボタン押下処理
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        private void button_Search_Click(object sender, System.EventArgs e)
        {
            /// 初期化
            this.listView_DeviceInfo.Items.Clear();
            // Reuses the load handler, which clears columns and items itself, so Search queries
            // the devices again from scratch.
            USBSettingForm_Load(sender, e);
        }
        #endregion

        #region OKボタン押下処理
        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            if (0 != this.listView_DeviceInfo.SelectedItems.Count)
            {
                ListViewItem item = this.listView_DeviceInfo.SelectedItems[0];
                // DevicePath is assigned first, so if the setter rejects the path the exception
                // stops the handler before HardwareID, ModelName and DialogResult are set.
                DevicePath = item.ToolTipText;
                HardwareID = item.SubItems[1].Text;
                // SubItems[0] is the item's own text, which is the model name.
                ModelName = item.SubItems[0].Text;
            }
            else
            {
                // Pressing OK with no selection clears all three values instead of keeping the old
                // ones.
                DevicePath = "";
                HardwareID = "";
                ModelName = "";
            }
            // Setting DialogResult closes the modal form, and both branches reach this line.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

        #region キャンセルボタン押下処理
        /// <summary>
        /// キャンセルボタン押下処理
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            // The properties are not reset here, so the values from before the dialog opened
            // remain.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion
    }
}
