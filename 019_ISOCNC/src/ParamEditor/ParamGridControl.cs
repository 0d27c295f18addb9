/*
 * Displays one parameter table from a GroupsList in a DataGridView and lets the user edit it with
 * touch buttons. LoadGrid builds the columns and rows from the first subgroup that has a dialog.
 * Edits take one of two routes. In keyboard mode, the edit button opens a numeric keyboard and
 * writes the value straight into the dialog and the cell. Otherwise, the edit button or a
 * double-click makes the grid editable, and the apply button copies the grid back through
 * StoreGridValues. The save button is enabled only while hasChanges and saveEnabled are both true,
 * and saving raises SaveCmd so the host can persist the data.
 */
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.RCPControls.Keyboards;
using RalneVo.ClassLibraries;

namespace ParamEditor
{
    /// <summary>
    /// パラメータを表で編集するユーザーコントロール
    /// </summary>
    internal partial class ParamGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set once by the static constructor to the Int32 and Double types. LoadGrid uses them as
        /// column value types, and EditButton_MouseUp compares a cell's ValueType with intType to
        /// pick an integer keyboard.
        /// </summary>
        private static System.Type intType;
        private static System.Type doubleType;
        private System.Int32 currentRow;
        /// <summary>
        /// When true, the edit button opens a numeric keyboard for the selected cell and
        /// double-click editing is ignored. When false, the edit button and a double-click put the
        /// grid into in-place editing instead.
        /// </summary>
        private System.Boolean keyboardEntryEnabled;
        /// <summary>
        /// 表内容を編集中か
        /// </summary>
        private System.Boolean isEditing;
        private RalneVo.ClassLibraries.TpaLanguage language;
        /// <summary>
        /// Set by MarkChanged and cleared by NotifySaved and the save button.
        /// </summary>
        private System.Boolean hasChanges;
        private System.Boolean isReadOnly;
        /// <summary>
        /// The host's permission to save, true from construction. It gates the save button together
        /// with hasChanges.
        /// </summary>
        private System.Boolean saveEnabled;
        private ISOCNC.Param.GroupsList groups;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton saveCmdButton;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton moveUpButton;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton moveDownButton;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton moveRightButton;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton moveLeftButton;
        private RalneVo.Base.RCPControls.RoundedCornersPanel gridPanel;
        private RalneVo.Base.RCPControls.RoundedCornersPanel horizontalCursorPanel;
        private RalneVo.Base.RCPControls.RoundedCornersPanel verticalCursorPanel;
        private RalneVo.Base.RCPControls.RoundedCornersPanel saveCmdPanel;
        private RalneVo.Base.RCPControls.RoundedCornersPanel editPanel;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton applyButton;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton editButton;

        /// <summary>
        /// Apply and save are disabled whatever the value is. After unlocking, the save button
        /// stays off until MarkChanged or SetSaveEnabled evaluates it again.
        /// </summary>
        public void SetReadOnly(System.Boolean value)
        {
            isReadOnly = value;
            dataGridView.ReadOnly = value;
            moveDownButton.Enabled = !value;
            editButton.Enabled = !value;
            moveLeftButton.Enabled = !value;
            applyButton.Enabled = false;
            moveRightButton.Enabled = !value;
            saveCmdButton.Enabled = false;
            moveUpButton.Enabled = !value;
        }

        /// <summary>
        /// readonly属性を取得
        /// </summary>
        public System.Boolean IsReadOnly() => isReadOnly;

        public void SetKeyboardEntryEnabled(System.Boolean value) { keyboardEntryEnabled = value; }

        public void SetLanguage(RalneVo.ClassLibraries.TpaLanguage value) { language = value; }

        public System.Boolean HasChanges() => hasChanges;

        /// <summary>
        /// 保存を許可するかどうかを取得
        /// </summary>
        public System.Boolean IsSaveEnabled() => saveEnabled;

        /// <summary>
        /// For example, if hasChanges is false, SetSaveEnabled(true) gives enabled = 0 and the
        /// button stays disabled. Once MarkChanged has run, the same call enables it.
        /// </summary>
        public void SetSaveEnabled(System.Boolean value)
        {
            saveEnabled = value;
            RalneVo.Base.RCPControls.Buttons.RCPImageButton button = saveCmdButton;
            System.Int32 enabled;
            if (!hasChanges || !saveEnabled) { enabled = 0; } else { enabled = 1; }

            button.Enabled = enabled != 0;
        }

        public void SetCurrentRow(System.Int32 value) { currentRow = value; }

        /// <summary>
        /// When raised from the save button, handlers run while hasChanges is still true. When
        /// raised from NotifySaved, it has already been cleared.
        /// </summary>
        internal event SaveHandler SaveCmd;
        internal delegate void SaveHandler();

        /// <summary>
        /// 編集中のパラメータを返します
        /// </summary>
        public ISOCNC.Param.GroupsList GetGroups() => groups;

        /// <summary>
        /// 編集するパラメータをセットします。
        /// </summary>
        /// <param name="gl">パラメーターをグループ化したもの</param>
        public void SetGroups(ISOCNC.Param.GroupsList gl) { groups = gl; }

        /// <summary>
        /// Each type is taken from a zero value of that type, which is the same as typeof(int) and
        /// typeof(double).
        /// </summary>
        static ParamGridControl()
        {
            System.Int32 intZero = 0;
            ParamGridControl.intType = intZero.GetType();
            System.Double doubleZero = 0.0;
            ParamGridControl.doubleType = doubleZero.GetType();
        }

        /// <summary>
        /// ユーザーコントロールのクラスのコンストラクタ
        /// </summary>
        /// <param name="gl">パラメーターをグループ化したもの</param>
        public ParamGridControl(ISOCNC.Param.GroupsList gl)
        {
            // カレント行なし
            this.currentRow = -1;

            this.keyboardEntryEnabled = true;

            this.language = new RalneVo.ClassLibraries.TpaLanguage();
            this.saveEnabled = true;

            this.groups = gl;
            // The designer code leaves the buttons at their default enabled state, so save and
            // apply are disabled only after InitializeComponent has created them.
            this.InitializeComponent();

            // 保存ボタンを初期化する
            this.saveCmdButton.Enabled = false;
            // 確定ボタンを初期化する
            this.applyButton.Enabled = false;
        }

        /// <summary>
        /// 編集前の表を描画する
        /// </summary>
        public void LoadGrid()
        {
            // ①表を一旦全部消す
            this.dataGridView.Rows.Clear();
            // Columns are rebuilt from the dialog definition on every load. The grid starts
            // read-only, so editing must be switched on by the edit button or a double-click.
            this.dataGridView.Columns.Clear();
            this.dataGridView.ReadOnly = true;

            // ②諸元表のｶﾗﾑ定義を基に表の列を追加していく
            foreach (ISOCNC.Param.Group group in this.groups)
            {
                foreach (ISOCNC.Param.SubGroup subGroup in group.SubGroups)
                {
                    // Subgroups without a dialog are skipped. Because of the return below, only
                    // the first subgroup that has a dialog is shown.
                    ISOCNC.Param.Dialog dialog = subGroup.GetDialog();
                    if (dialog == null) { continue; }

                    // 表ｺﾝﾄﾛｰﾙに設定
                    System.Int32 columnNumber = 0;
                    foreach (ISOCNC.Param.Dialog.Column column in dialog.ColumnList)
                    {
                        // Hidden columns get no grid column, and the names count visible columns
                        // only. With ColumnList [A, B hidden, C], C's grid column is named "1" and
                        // sits at grid index 1.
                        if (column.Hidden == 1) { continue; }

                        System.Windows.Forms.DataGridViewColumn gridColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
                        gridColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                        // ｶﾗﾑ名格納用（0開始）
                        gridColumn.Name = columnNumber.ToString();
                        gridColumn.HeaderText = this.language.GetMessage(column.MsgID);
                        gridColumn.Width = column.Width;

                        // 各型に対応していれば・・
                        switch (column.Type)
                        {
                            // Only Int32 and Double columns get a ValueType. Other types leave it
                            // unset, and EditButton_MouseUp then offers them a non-integer
                            // keyboard.
                            case System.TypeCode.Int32:
                                gridColumn.ValueType = ParamGridControl.intType;
                                break;

                            case System.TypeCode.Double:
                                gridColumn.ValueType = ParamGridControl.doubleType;
                                break;
                            default: break;
                        }

                        ++columnNumber;
                        this.dataGridView.Columns.Add(gridColumn);
                    }

                    // ③諸元表の行定義を基に表の行を追加して値を当てはめていく
                    for (System.Int32 rowIndex = 0; rowIndex < dialog.RowCount; rowIndex++)
                    {
                        // 表ｺﾝﾄﾛｰﾙに設定
                        System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();

                        // ﾍｯﾀﾞに行ｲﾝﾃﾞｯｸｽを格納（画面用だから0開始じゃない）
                        row.HeaderCell.Value = (rowIndex + 1).ToString();

                        // This loop skips hidden columns, as the column loop does. So a row gets
                        // one cell per grid column.
                        foreach (ISOCNC.Param.Dialog.Column column in dialog.ColumnList)
                        {
                            if (column.Hidden == 1) { continue; }
                            // セルを同じ数格納
                            System.Windows.Forms.DataGridViewTextBoxCell cell = new System.Windows.Forms.DataGridViewTextBoxCell();

                            // A missing value becomes 0 or 0.0 to match the column type. For other
                            // types the cell is left with no value.
                            if (column.ExistsValue(rowIndex))
                            {
                                // 値を取得して表に格納
                                cell.Value = column.GetValue(rowIndex);
                            }
                            else
                            {
                                // 値が取れないときは、型をベースに値(0をセット）
                                switch (column.Type)
                                {
                                    case System.TypeCode.Int32:
                                        cell.Value = 0;
                                        break;
                                    case System.TypeCode.Double:
                                        cell.Value = 0.0;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            row.Cells.Add(cell);
                        }

                        // The row header width is set after each row is added, so with zero rows
                        // it is never set.
                        this.dataGridView.Rows.Add(row);

                        // 行ヘッダの幅
                        this.dataGridView.RowHeadersWidth = 50;
                    }

                    // Leaves after the first dialog, so later subgroups and groups are never
                    // displayed.
                    return;
                }
            }
        }


        /// <summary>
        /// 最初の諸元表を返す
        /// </summary>
        public ISOCNC.Param.Dialog GetFirstDialog()
        {
            // Returns the dialog of the first subgroup of group "10000", which may itself be null.
            // It returns null directly only when that group has no subgroups.
            foreach (ISOCNC.Param.SubGroup subGroup in this.groups["10000"].SubGroups)
            {
                return subGroup.GetDialog();
            }

            return null;
        }

        /// <summary>
        /// SaveCmd をイベントキック
        /// </summary>
        public void NotifySaved()
        {
            // Lets the host mark a save without the button. Unlike the save button, it does not
            // commit an in-progress edit or make the grid read-only.
            this.hasChanges = false;
            this.saveCmdButton.Enabled = false;

            if (this.SaveCmd != null) { this.SaveCmd(); }
        }

        /// <summary>
        /// 諸元表の値を行列の値で更新する
        /// </summary>
        internal void RefreshFromMatrix(RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyMatrix matrix)
        {
            // Only the dialog values are updated. The grid is left empty, and LoadGrid is what
            // displays the new values again.
            this.dataGridView.Rows.Clear();
            this.dataGridView.Columns.Clear();
            this.dataGridView.ReadOnly = true;

            foreach (ISOCNC.Param.Group group in this.groups)
            {
                foreach (ISOCNC.Param.SubGroup subGroup in group.SubGroups)
                {
                    ISOCNC.Param.Dialog dialog = subGroup.GetDialog();
                    if (dialog == null) { continue; }

                    for (System.Int32 rowIndex = 0; rowIndex < dialog.RowCount; rowIndex++)
                    {
                        // This index counts every column, hidden ones included, so the matrix
                        // column follows the ColumnList position, not the grid position. In [A, B
                        // hidden, C], C reads matrix column 2. Both indices are cast to UInt16.
                        System.Int32 columnIndex = 0;
                        foreach (ISOCNC.Param.Dialog.Column column in dialog.ColumnList)
                        {
                            // Cells with no stored value are not written, so the matrix cannot
                            // create new values.
                            if (column.ExistsValue(rowIndex))
                            {
                                column.ModifyValue(matrix[(System.UInt16)rowIndex, (System.UInt16)columnIndex], rowIndex);
                            }

                            ++columnIndex;
                        }
                    }

                    // Only the first dialog found is updated, matching what LoadGrid displays.
                    return;
                }
            }
        }

        /// <summary>
        /// 表の内容を諸元表に格納する
        /// </summary>
        private void StoreGridValues()
        {
            // The grid column index follows ColumnList order, skipping hidden columns as LoadGrid
            // does.
            System.Int32 columnIndex = 0;
            // Writes back into the dialog of the first subgroup of group "10000", the same dialog
            // GetFirstDialog returns.
            foreach (ISOCNC.Param.SubGroup subGroup in this.groups["10000"].SubGroups)
            {
                ISOCNC.Param.Dialog dialog = subGroup.GetDialog();
                foreach (ISOCNC.Param.Dialog.Column column in dialog.ColumnList)
                {
                    if (column.Hidden == 1) { continue; }
                    // The visible column is the outer loop and the row the inner one, and the grid
                    // indexer takes the column first. The grid must hold at least RowCount rows
                    // and one column per visible column, as LoadGrid builds it.
                    for (System.Int32 rowIndex = 0; rowIndex < dialog.RowCount; rowIndex++)
                    {
                        // Any cell whose value is empty or is neither a Double nor an Int32 is reset
                        // to 0.0 in the grid first. That 0.0 is then what gets written back.
                        object cellValue = this.dataGridView[columnIndex, rowIndex].Value;
                        if (cellValue == null || (cellValue.GetType() != typeof(System.Double) && cellValue.GetType() != typeof(System.Int32)))
                        {
                            this.dataGridView[columnIndex, rowIndex].Value = 0d;
                        }

                        object value = this.dataGridView[columnIndex, rowIndex].Value;
                        column.ModifyValue(value, rowIndex);
                    }

                    // Advances once per visible column, after all of its rows are stored.
                    ++columnIndex;
                }

                // Only the first subgroup is stored.
                return;
            }
        }

        /// <summary>
        /// パラメータが変更されたことを記録する
        /// </summary>
        private void MarkChanged()
        {
            // The flag is set even when saving is disallowed, so a later SetSaveEnabled(true) can
            // still light the save button.
            this.hasChanges = true;
            this.saveCmdButton.Enabled = this.hasChanges && this.saveEnabled;
        }

        /// <summary>
        /// Each move handler takes the first entry of SelectedCells, selects its neighbour and
        /// breaks, so at most one cell is handled. With nothing selected, nothing happens. Only
        /// Selected changes; CurrentCell is not moved.
        /// </summary>
        private void MoveUpButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 選択しているセルを取得
            foreach (System.Windows.Forms.DataGridViewCell cell in this.dataGridView.SelectedCells)
            {
                // 選択している行、列を知りたい
                System.Int32 rowIndex = cell.RowIndex;
                System.Int32 columnIndex = cell.ColumnIndex;

                // 先頭行は何もできない
                if (rowIndex <= 0) { break; }

                // 1行上のセルを選択
                this.dataGridView[columnIndex, rowIndex - 1].Selected = true;
                break;
            }
        }

        /// <summary>
        /// AllowUserToAddRows is off, so Rows.Count - 1 is the last data row and not a new-row
        /// placeholder.
        /// </summary>
        private void MoveDownButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 選択しているセルを取得
            foreach (System.Windows.Forms.DataGridViewCell cell in this.dataGridView.SelectedCells)
            {
                // 選択している行、列を知りたい
                System.Int32 rowIndex = cell.RowIndex;
                System.Int32 columnIndex = cell.ColumnIndex;

                // 最終行は何もできない
                if (rowIndex >= this.dataGridView.Rows.Count - 1) { break; }

                // 1行下のセルを選択
                this.dataGridView[columnIndex, rowIndex + 1].Selected = true;
                break;
            }
        }

        /// <summary>
        /// On column 0 the selection stays put.
        /// </summary>
        private void MoveLeftButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 選択しているセルを取得
            foreach (System.Windows.Forms.DataGridViewCell cell in this.dataGridView.SelectedCells)
            {
                // 選択している行、列を知りたい
                System.Int32 rowIndex = cell.RowIndex;
                System.Int32 columnIndex = cell.ColumnIndex;

                // 先頭列は何もできない
                if (columnIndex <= 0) { break; }

                // 1つ左の列のセルを選択
                this.dataGridView[columnIndex - 1, rowIndex].Selected = true;

                break;
            }
        }

        /// <summary>
        /// On the last grid column the selection stays put.
        /// </summary>
        private void MoveRightButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 選択しているセルを取得
            foreach (System.Windows.Forms.DataGridViewCell cell in this.dataGridView.SelectedCells)
            {
                // 選択している行、列を知りたい
                System.Int32 rowIndex = cell.RowIndex;
                System.Int32 columnIndex = cell.ColumnIndex;

                // 最終列は何もできない
                if (columnIndex >= this.dataGridView.Columns.Count - 1) { break; }

                // 1つ右の列のセルを選択
                this.dataGridView[columnIndex + 1, rowIndex].Selected = true;

                break;
            }
        }

        /// <summary>
        /// セル内容に数値を入力するキーボードを提供
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Keyboard mode: the value is committed immediately, with no apply step.
            if (this.keyboardEntryEnabled)
            {
                foreach (System.Windows.Forms.DataGridViewCell cell in this.dataGridView.SelectedCells)
                {
                    RalneVo.Base.RCPControls.Keyboards.NumericKeyboardForm keyboard;
                    // A cell whose ValueType is Int32 gets an integer keyboard. Double or unset
                    // types get a decimal one.
                    if (cell.ValueType == ParamGridControl.intType)
                    {
                        keyboard = new RalneVo.Base.RCPControls.Keyboards.NumericKeyboardForm();
                        keyboard.IsInteger = true;
                    }
                    else
                    {
                        keyboard = new RalneVo.Base.RCPControls.Keyboards.NumericKeyboardForm();
                        keyboard.IsInteger = false;
                    }

                    keyboard.DefaultValue = cell.Value;
                    keyboard.FormCaption = "";
                    // On cancel, the keyboard is disposed and nothing changes. On OK, the dialog
                    // column is found by filtering out hidden columns and indexing with the grid
                    // column. For example, grid column 1 in [A, B hidden, C] is C.
                    if (keyboard.ShowDialog() != System.Windows.Forms.DialogResult.OK) { keyboard.Dispose(); break; }

                    // 諸元表にも格納
                    this.GetFirstDialog().ColumnList.FindAll(c => c.Hidden != 1)[cell.ColumnIndex].SetValue(keyboard.Value, cell.RowIndex);

                    // 表ｺﾝﾄﾛｰﾙ側にも設定
                    cell.Value = keyboard.Value;
                    keyboard.Dispose();

                    // パラを変更したら保存ボタン使用可
                    this.MarkChanged();
                    // Only the first selected cell is edited.
                    break;
                }
            }
            else
            {
                // 表内容を編集中であることを知らせるﾌﾗｸﾞをON
                this.isEditing = true;

                // 表ｺﾝﾄﾛｰﾙを編集可能に変更
                this.dataGridView.ReadOnly = false;

                // 確定/編集ボタンを操作可状態に
                this.applyButton.Enabled = true;
                // The edit button stays enabled on this path, while the double-click path disables
                // it until apply is pressed.
                this.editButton.Enabled = true;
            }
        }

        /// <summary>
        /// A pending in-place edit is committed first, so StoreGridValues has run before the host
        /// hears of the save. The MarkChanged inside apply sets hasChanges, which is cleared again
        /// below.
        /// </summary>
        private void SaveCmdButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 表内容を編集中であったら確定する
            if (this.isEditing) { this.ApplyButton_MouseUp(sender, e); }

            // 保存する場合は親フレーム側にこのことを知らせる必要がある
            if (this.SaveCmd != null) { this.SaveCmd(); }

            // Returns the control to view mode. If apply ran above, isEditing is already false.
            this.hasChanges = false;
            this.dataGridView.ReadOnly = true;
            this.applyButton.Enabled = false;
            this.editButton.Enabled = true;
            this.saveCmdButton.Enabled = false;
        }

        /// <summary>
        /// 編集内容を確定するｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // まずは、表の情報を諸元表に格納
            this.StoreGridValues();

            // 表内容を編集中であることを知らせるﾌﾗｸﾞをOFF
            this.isEditing = false;

            // 表内容を変更不可に
            this.dataGridView.ReadOnly = true;

            // 確定ボタンを禁止状態に
            this.applyButton.Enabled = false;
            this.editButton.Enabled = true;

            // 保存できる状態にしておくこと
            this.MarkChanged();
        }

        /// <summary>
        /// Fires only during in-place editing. The dialog itself is not updated until apply runs
        /// StoreGridValues.
        /// </summary>
        private void DataGridView_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // This records the change, and saving is enabled only if the host allows it.
            this.MarkChanged();
        }

        private void DataGridView_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // A double-click is ignored in keyboard mode, while already editing, or when
            // read-only. Otherwise it starts in-place editing, and the edit button stays disabled
            // until apply re-enables it.
            if (this.keyboardEntryEnabled || this.isEditing || this.IsReadOnly()) { return; }

            this.isEditing = true;
            this.dataGridView.ReadOnly = false;
            this.applyButton.Enabled = true;
            this.editButton.Enabled = false;
        }
    }
}
