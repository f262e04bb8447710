/*
 * Builds SQL text from picked keywords, functions, columns and tables, keeps a list of statements,
 * and runs them against a PostgreSQL database over ODBC. Statements are put together in
 * CommandContent and flattened to one line by GetGeneratteSQL. They are then either run at once or
 * stored as rows of listBoxCommand, whose rows are paired index by index with the MarkList flags
 * used for red marking and the F6/F7 jumps. Every run goes through ConnectSession, which keeps one
 * shared OdbcConnection open with a transaction. EXESQL_Command2 then commits, rolls back, fills a
 * DataTable in getDatads named by the SELECT text, or executes the statement and sets
 * NeedCommitFlag for DML. Login history is kept in four parallel lists that are loaded from the
 * registry at start and saved at close, and the statement list can be saved to Shift-JIS files,
 * restored at startup or edited in an external editor that a timer watches.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace SQLGeneration
{
    /// <summary>
    /// The form owns all state. One ODBC connection, command and adapter are created once and
    /// reused by every query, so any method that runs SQL must set cmdPerson.CommandText just
    /// before it fills or executes.
    /// </summary>
    public class SQLGeneration : System.Windows.Forms.Form
    {
        #region ＶｅｒｉｂｌｅのＤＥＦＩＮＥ
        /// <summary>
        /// Message shown by GetTypeSql when ConnectSession returns false.
        /// </summary>
        private const string NOCONECTIN = "DBに接続していません。";
        private const string NOIMPORTTABLE = "インポートテーブルがありません。";
        private const string NOIMPORTTABLEATDB = "DBに対応テーブルがありません。";

        /// <summary>
        /// Column type kinds. GetDataType casts an index into its name array to this enum, so the
        /// member order here must match that array, with eOTHER after the last name as the
        /// fallback.
        /// </summary>
        private enum eDATATYPE
        {
            eCHAR, eVARCHAR2, eNUMBER, eLONG, eDATE, eRAW, eLONG_RAW,
            eNCHAR, eNVARCHAR2, eBLOB, eCLOB, eNCLOB, eBFILE, eROWID,
            eTIMESTAMP, eTIMESTAMP_WITH_TIME_ZONE, eTIMESTAMP_WITH_LOCAL_TIME_ZONE,
            eINTERVAL_YEAR, eINTERVAL_DAY, eOTHER
        };

        /// <summary>
        /// Cap on login history entries. SetUserHis drops the last entry when the count reaches it,
        /// and ReadSetting and SaveSetting clamp the stored count to it.
        /// </summary>
        private int USERNAMEHISNUM = 50;
        /// <summary>
        /// 1 when login history is saved and 0 when it is not. It mirrors menuItem16's check mark
        /// and is written to the registry as IsSaveLoginInfor.
        /// </summary>
        private int LoginInforSave = 1;

        private System.Drawing.Printing.PageSettings m_PageSetting;
        /// <summary>
        /// One bool per row of listBoxCommand at the same index, true when the row is marked. Every
        /// add, insert, remove, move or clear of list rows must do the same to this list, or
        /// DrawItem and the mark jumps read the flag of a different row.
        /// </summary>
        private System.Collections.ArrayList MarkList = new System.Collections.ArrayList(1000);

        /// <summary>
        /// Number of history entries ReadSetting loaded from the registry. menuItem18_Click uses it
        /// to know how many numbered values to delete.
        /// </summary>
        private int DBNameNumAtReg = 0;
        /// <summary>
        /// Path from the registry value AutoReadFileName. The constructor loads its lines into the
        /// list when auto-read is on.
        /// </summary>
        private string AutoRaedFilename;
        /// <summary>
        /// Counts the SELECT statements that EXESQL_Command2 has run.
        /// </summary>
        private int FinishSelectCommand;
        /// <summary>
        /// True while cnOra is open. ConnectSession opens the connection only when this is false,
        /// and menuItemCutConection_Click closes it only when this is true.
        /// </summary>
        private bool Isconnecting;
        /// <summary>
        /// Set after an UPDATE, DELETE, INSERT INTO or MERGE INTO has run, and cleared by COMMIT or
        /// ROLLBACK. While it is set, reconnecting or closing asks whether to commit.
        /// </summary>
        private bool NeedCommitFlag;
        /// <summary>
        /// True while the external editor runs. It blocks a second edit and gates the check done on
        /// each timer tick.
        /// </summary>
        private bool EditingFlag = false;

        /// <summary>
        /// Path of the SQL file the list belongs to. Empty means none, and then saving asks for a
        /// name.
        /// </summary>
        private string Filename = "";
        /// <summary>
        /// Passwords of the login history, kept parallel by index to UserName.Items,
        /// DataBasename.Items and m_ServerIP.Items.
        /// </summary>
        private ArrayList PassWordHis = new ArrayList();

        /// <summary>
        /// The external editor process that TimeOut polls.
        /// </summary>
        private Process newProcess;
        /// <summary>
        /// Name of the DataTable in getDatads that the grid shows. The CSV export also writes it as
        /// its first line.
        /// </summary>
        private string CurrentDisplaytable = "";

        /// <summary>
        /// Temp file given to the editor. TimeOut compares its write time with
        /// EditingFilelastWritetime to tell whether the editor saved it.
        /// </summary>
        private string EditingFileName;
        private DateTime EditingFilelastWritetime;

        /// <summary>
        /// Results of every SELECT that has run, one DataTable per statement text and named by that
        /// text. comboBoxProcessed lists the same names.
        /// </summary>
        private DataSet getDatads = new DataSet();

        /// <summary>
        /// True when the list differs from what Filename holds. It drives the save prompts on open
        /// and close.
        /// </summary>
        private bool HasBeeEdited;
        /// <summary>
        /// "0" shows the success dialog after SQL runs and "1" hides it. It is stored as text in
        /// the registry.
        /// </summary>
        private string NotDisPlayFinshSQLMsgNext = "0";
        private string NotDisPlayAddSqlPlusCommandMsgNext = "0";
        /// <summary>
        /// Editor program. When it is empty, editing falls back to NOTEPAD.EXE.
        /// </summary>
        private string EditorEXE = "";
        /// <summary>
        /// Startup directory of the application. It is set after ReadSetting in the constructor and
        /// is used for KeyWordFile.ini and the $SQLGenerationTemp.sql temp file.
        /// </summary>
        private string StartDir = "";

        /// <summary>
        /// One connection, command and adapter are shared by all queries. cmdPerson.Transaction
        /// holds the transaction begun on connect.
        /// </summary>
        private OdbcConnection cnOra = new OdbcConnection();
        private OdbcCommand cmdPerson = new OdbcCommand();
        private OdbcDataAdapter daPerson = new OdbcDataAdapter();
        /// <summary>
        /// Connection string of the open session. ConnectSession compares it with a newly built
        /// string to decide whether the login fields changed.
        /// </summary>
        private string lastConectDBstring = "";
        private System.Windows.Forms.ComboBox comboBoxCommand;
        private System.Windows.Forms.ListBox listBoxCommand;
        private System.Windows.Forms.ComboBox comboBoxCommandList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxDataList;
        private System.Windows.Forms.TextBox CommandContent;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox TableNameList;
        private System.Windows.Forms.Button SetToTextBox;
        private System.Windows.Forms.ComboBox comboBoxFunction;
        private System.Windows.Forms.Button buttonCommandAdd;
        private System.Windows.Forms.Button buttonFunADD;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox comboBoxKeyWord;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonAdd2List;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxProcessed;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.Button buttonGetTableList;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.TextBox SqlFileName;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonClearHistory;
        private System.Windows.Forms.Button buttonExeImedinata;
        private System.Windows.Forms.CheckBox checkBoxEXEAndAdd2List;
        private System.Windows.Forms.GroupBox groupBoxResult;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.ContextMenu contextMenuListCopy;
        private System.Windows.Forms.MenuItem menuItemListCopy;
        private System.Windows.Forms.MenuItem menuItemListAllSel;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem menuItemEditByEditor;
        private System.Windows.Forms.MenuItem menuItemSetEditor;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuItem menuItemHighLevel;
        private System.Windows.Forms.MenuItem menuItemAutoSave;
        private System.Windows.Forms.MenuItem menuItemAutoRead;
        private System.Windows.Forms.MenuItem menuItemRaedXML2Gdir;
        private System.Windows.Forms.MenuItem menuItemWrite2XML;
        private System.Windows.Forms.Label labelCommandState;
        private System.Windows.Forms.Button buttonListItemUp;
        private System.Windows.Forms.Button buttonListitemDown;
        private System.Windows.Forms.MenuItem menuItemRecoverCursor;
        private System.Data.DataView dataView1;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.ProgressBar progressBarSQLExe;
        private System.Windows.Forms.ComboBox DataBasename;
        private System.Windows.Forms.ComboBox UserName;
        private System.Windows.Forms.TextBox PasswardName;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem menuItem17;
        private System.Windows.Forms.MenuItem menuItem18;
        private System.Windows.Forms.MenuItem MarkCurentLine;
        private System.Windows.Forms.MenuItem UnMarkCurrentLine;
        private System.Windows.Forms.MenuItem ClearAllMark;
        private System.Windows.Forms.MenuItem Jump2Front;
        private System.Windows.Forms.MenuItem menuItem19;
        private System.Windows.Forms.Button buttonEXESQL;
        private System.Windows.Forms.Button buttonTableAdd;
        private System.Windows.Forms.CheckBox checkBoxColumnSort;
        private System.Windows.Forms.Button buttonDataAdd;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox m_SchemaComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox m_ServerIP;
        #endregion
        /// <summary>
        /// Order matters in the constructor. ReadSetting fills the login history, the menu check
        /// marks and AutoRaedFilename, and the auto-read block at the end relies on all three.
        /// </summary>
        public SQLGeneration()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Mono's DataGrid throws in OnLeave while it has no data source.
            dataGrid1.DataSource = new DataTable();
            // Mono's DataGrid keeps its edit text box on the current cell, which takes Ctrl+C and
            // Ctrl+Insert and copies the cell; the keys reach dataGrid1_KeyUp after that.
            dataGrid1.ControlAdded += (grid, added) => added.Control.KeyDown += (box, key) => BeginInvoke(new KeyEventHandler(dataGrid1_KeyUp), box, key);
            // The Margins constructor takes left, right, top and bottom, so HORZ sets the first
            // three and VERT the bottom.
            m_PageSetting = new PageSettings();

            //印刷時のページ設定（水平方向の余白・垂直方向の余白）
            System.Int32 HORZ = 59;
            System.Int32 VERT = 78;
            m_PageSetting.Margins = new Margins(HORZ, HORZ, HORZ, VERT);

            // Matches the query kind that the designer preselects, because
            // comboBoxCommand_SelectedIndexChanged only fills this list after a change.
            comboBoxCommandList.Items.Add("Select");
            comboBoxCommandList.Text = "Select";
            ReadSetting();
            StartDir = Application.StartupPath;
            // Each line of KeyWordFile.ini becomes a keyword unless the combo already holds it, so
            // the designer defaults and saved words merge. SQLGeneration_Closed writes the whole
            // list back to this file.
            string sKeyWordFilename = StartDir + "\\KeyWordFile.ini";
            FileInfo KeyWordini = new System.IO.FileInfo(sKeyWordFilename);
            if (KeyWordini.Exists)
            {
                // Shift-JIS matches the encoding that SQLGeneration_Closed uses to write this
                // file.
                StreamReader stKeyword = new StreamReader(sKeyWordFilename, Encoding.GetEncoding("Shift-JIS"));
                while (true)
                {
                    string strText = stKeyword.ReadLine();
                    if (strText == null)
                    {
                        break;
                    }
                    // FindStringExact ignores case, so a saved "WHERE" is not added next to the
                    // designer's "Where".
                    if (comboBoxKeyWord.FindStringExact(strText) == -1)
                    {
                        comboBoxKeyWord.Items.Add(strText);
                    }
                }
                stKeyword.Close();
            }

            // Restores the list from the temp file the previous session wrote, one row per line.
            // Unlike ReadSqlToList, it does not rejoin lines by ';', because the file was written
            // one row per line.
            if (menuItemAutoRead.Checked && AutoRaedFilename != "")
            {
                try
                {
                    FileInfo fileinfor = new System.IO.FileInfo(AutoRaedFilename);
                    if (fileinfor.Exists)
                    {
                        try
                        {
                            StreamReader stm = new StreamReader(AutoRaedFilename, Encoding.GetEncoding("Shift-JIS"));
                            while (true)
                            {
                                string strText = stm.ReadLine();
                                if (strText == null)
                                {
                                    break;
                                }

                                // The row and its mark are added together so MarkList stays
                                // aligned.
                                int iIndex = listBoxCommand.Items.Add(strText);
                                this.MarkList.Add(false);
                                SetHorizontalExtentSize(iIndex);

                            }
                            stm.Close();
                        }
                        catch (IOException exIO)
                        {
                            MessageBox.Show(this, exIO.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (ArgumentNullException exargu)
                        {
                            MessageBox.Show(this, exargu.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
                catch (ArgumentNullException exargu)
                {
                    MessageBox.Show(this, exargu.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (UnauthorizedAccessException exauth)
                {
                    MessageBox.Show(this, exauth.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (PathTooLongException exPath)
                {
                    MessageBox.Show(this, exPath.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (NotSupportedException exPathname)
                {
                    MessageBox.Show(this, exPathname.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLGeneration));
            this.comboBoxCommand = new System.Windows.Forms.ComboBox();
            this.listBoxCommand = new System.Windows.Forms.ListBox();
            this.contextMenuListCopy = new System.Windows.Forms.ContextMenu();
            this.menuItemListCopy = new System.Windows.Forms.MenuItem();
            this.menuItemListAllSel = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItemEditByEditor = new System.Windows.Forms.MenuItem();
            this.menuItemSetEditor = new System.Windows.Forms.MenuItem();
            this.MarkCurentLine = new System.Windows.Forms.MenuItem();
            this.UnMarkCurrentLine = new System.Windows.Forms.MenuItem();
            this.ClearAllMark = new System.Windows.Forms.MenuItem();
            this.Jump2Front = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.comboBoxCommandList = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.m_SchemaComboBox = new System.Windows.Forms.ComboBox();
            this.checkBoxEXEAndAdd2List = new System.Windows.Forms.CheckBox();
            this.buttonExeImedinata = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBoxKeyWord = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.buttonFunADD = new System.Windows.Forms.Button();
            this.buttonCommandAdd = new System.Windows.Forms.Button();
            this.SetToTextBox = new System.Windows.Forms.Button();
            this.comboBoxFunction = new System.Windows.Forms.ComboBox();
            this.CommandContent = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxColumnSort = new System.Windows.Forms.CheckBox();
            this.buttonDataAdd = new System.Windows.Forms.Button();
            this.comboBoxDataList = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonTableAdd = new System.Windows.Forms.Button();
            this.TableNameList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonAdd2List = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemHighLevel = new System.Windows.Forms.MenuItem();
            this.menuItemAutoSave = new System.Windows.Forms.MenuItem();
            this.menuItemAutoRead = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItemRaedXML2Gdir = new System.Windows.Forms.MenuItem();
            this.menuItemWrite2XML = new System.Windows.Forms.MenuItem();
            this.menuItemRecoverCursor = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxProcessed = new System.Windows.Forms.ComboBox();
            this.buttonGetTableList = new System.Windows.Forms.Button();
            this.buttonClearHistory = new System.Windows.Forms.Button();
            this.SqlFileName = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelCommandState = new System.Windows.Forms.Label();
            this.buttonListItemUp = new System.Windows.Forms.Button();
            this.buttonListitemDown = new System.Windows.Forms.Button();
            this.progressBarSQLExe = new System.Windows.Forms.ProgressBar();
            this.DataBasename = new System.Windows.Forms.ComboBox();
            this.UserName = new System.Windows.Forms.ComboBox();
            this.PasswardName = new System.Windows.Forms.TextBox();
            this.buttonEXESQL = new System.Windows.Forms.Button();
            this.m_ServerIP = new System.Windows.Forms.ComboBox();
            this.groupBoxResult = new System.Windows.Forms.GroupBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dataView1 = new System.Data.DataView();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.groupBoxResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
            this.SuspendLayout();
            //
            // comboBoxCommand
            //
            this.comboBoxCommand.Items.AddRange(new object[] {
            "ﾃﾞｰﾀ検索",
            "ﾃﾞｰﾀ操作(DML)",
            "ﾃﾞｰﾀ定義(DDL)",
            "トランザクション制御"});
            this.comboBoxCommand.Location = new System.Drawing.Point(136, 16);
            this.comboBoxCommand.Name = "comboBoxCommand";
            this.comboBoxCommand.Size = new System.Drawing.Size(104, 20);
            this.comboBoxCommand.TabIndex = 2;
            this.comboBoxCommand.Text = "ﾃﾞｰﾀ検索";
            this.toolTip1.SetToolTip(this.comboBoxCommand, "SQLｺﾏﾝﾄﾞの種類を選択");
            this.comboBoxCommand.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommand_SelectedIndexChanged);
            //
            // listBoxCommand
            //
            this.listBoxCommand.AllowDrop = true;
            this.listBoxCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxCommand.ContextMenu = this.contextMenuListCopy;
            this.listBoxCommand.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxCommand.HorizontalScrollbar = true;
            this.listBoxCommand.ItemHeight = 12;
            this.listBoxCommand.Location = new System.Drawing.Point(88, 283);
            this.listBoxCommand.Name = "listBoxCommand";
            this.listBoxCommand.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxCommand.Size = new System.Drawing.Size(612, 160);
            this.listBoxCommand.TabIndex = 12;
            this.toolTip1.SetToolTip(this.listBoxCommand, "SQLｺﾏﾝﾄﾞ一覧");
            this.listBoxCommand.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBoxCommand_DragDropEnter);
            this.listBoxCommand.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBoxCommand_DragDrop);
            this.listBoxCommand.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxCommand_DrawItem);
            this.listBoxCommand.SelectedValueChanged += new System.EventHandler(this.listBoxCommand_SelectedValueChanged);
            this.listBoxCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxCommand_KeyDown);
            //
            // contextMenuListCopy
            //
            this.contextMenuListCopy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemListCopy,
            this.menuItemListAllSel,
            this.menuItem15,
            this.MarkCurentLine,
            this.UnMarkCurrentLine,
            this.ClearAllMark,
            this.Jump2Front,
            this.menuItem19});
            this.contextMenuListCopy.Popup += new System.EventHandler(this.contextMenuListCopy_Popup);
            //
            // menuItemListCopy
            //
            this.menuItemListCopy.Enabled = false;
            this.menuItemListCopy.Index = 0;
            this.menuItemListCopy.Text = "&Copy";
            this.menuItemListCopy.Click += new System.EventHandler(this.menuItemListCopy_Click);
            //
            // menuItemListAllSel
            //
            this.menuItemListAllSel.Index = 1;
            this.menuItemListAllSel.Text = "&All選択";
            this.menuItemListAllSel.Click += new System.EventHandler(this.menuItemListAllSel_Click);
            //
            // menuItem15
            //
            this.menuItem15.Index = 2;
            this.menuItem15.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEditByEditor,
            this.menuItemSetEditor});
            this.menuItem15.Text = "&Editorで編集";
            //
            // menuItemEditByEditor
            //
            this.menuItemEditByEditor.Enabled = false;
            this.menuItemEditByEditor.Index = 0;
            this.menuItemEditByEditor.Text = "指定した&Editorで編集";
            this.menuItemEditByEditor.Click += new System.EventHandler(this.menuItemClickEditByEditor);
            //
            // menuItemSetEditor
            //
            this.menuItemSetEditor.Index = 1;
            this.menuItemSetEditor.Text = "Edi&tor設定";
            this.menuItemSetEditor.Click += new System.EventHandler(this.menuItemSetEditor_Click);
            //
            // MarkCurentLine
            //
            this.MarkCurentLine.Enabled = false;
            this.MarkCurentLine.Index = 3;
            this.MarkCurentLine.Text = "選択行&Mark";
            this.MarkCurentLine.Click += new System.EventHandler(this.menuItem19_Click);
            //
            // UnMarkCurrentLine
            //
            this.UnMarkCurrentLine.Enabled = false;
            this.UnMarkCurrentLine.Index = 4;
            this.UnMarkCurrentLine.Text = "選択行Ma&rk解除";
            this.UnMarkCurrentLine.Click += new System.EventHandler(this.UnMarkCurrentLine_Click);
            //
            // ClearAllMark
            //
            this.ClearAllMark.Enabled = false;
            this.ClearAllMark.Index = 5;
            this.ClearAllMark.Text = "Ｃｌｅ&ａｒ Mark";
            this.ClearAllMark.Click += new System.EventHandler(this.ClearAllMark_Click);
            //
            // Jump2Front
            //
            this.Jump2Front.Index = 6;
            this.Jump2Front.Text = "前Ｍａｒｋに&Ｊｕｍｐ...(F6)";
            this.Jump2Front.Click += new System.EventHandler(this.Jump2Front_Click);
            //
            // menuItem19
            //
            this.menuItem19.Index = 7;
            this.menuItem19.Text = "後MarkにJum&p...(F7)";
            this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click_1);
            //
            // comboBoxCommandList
            //
            this.comboBoxCommandList.Location = new System.Drawing.Point(0, 176);
            this.comboBoxCommandList.Name = "comboBoxCommandList";
            this.comboBoxCommandList.Size = new System.Drawing.Size(96, 20);
            this.comboBoxCommandList.Sorted = true;
            this.comboBoxCommandList.TabIndex = 8;
            this.toolTip1.SetToolTip(this.comboBoxCommandList, "SQLｺﾏﾝﾄﾞ選択");
            this.comboBoxCommandList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxCommandList_KeyUp);
            this.comboBoxCommandList.DropDown += new System.EventHandler(this.comboBoxCommandList_DropDown);
            //
            // groupBox1
            //
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.groupBox8);
            this.groupBox1.Controls.Add(this.checkBoxEXEAndAdd2List);
            this.groupBox1.Controls.Add(this.buttonExeImedinata);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.buttonFunADD);
            this.groupBox1.Controls.Add(this.buttonCommandAdd);
            this.groupBox1.Controls.Add(this.SetToTextBox);
            this.groupBox1.Controls.Add(this.comboBoxFunction);
            this.groupBox1.Controls.Add(this.CommandContent);
            this.groupBox1.Controls.Add(this.comboBoxCommandList);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.comboBoxCommand);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(0, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(702, 232);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "コマンド作成";
            //
            // groupBox8
            //
            this.groupBox8.Controls.Add(this.m_SchemaComboBox);
            this.groupBox8.Location = new System.Drawing.Point(558, 161);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(96, 63);
            this.groupBox8.TabIndex = 21;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Schema選択";
            //
            // m_SchemaComboBox
            //
            this.m_SchemaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SchemaComboBox.Location = new System.Drawing.Point(4, 30);
            this.m_SchemaComboBox.Name = "m_SchemaComboBox";
            this.m_SchemaComboBox.Size = new System.Drawing.Size(88, 20);
            this.m_SchemaComboBox.Sorted = true;
            this.m_SchemaComboBox.TabIndex = 8;
            this.toolTip1.SetToolTip(this.m_SchemaComboBox, "対象Schema選択");

            this.m_SchemaComboBox.SelectedIndexChanged += new System.EventHandler(this.SchemaSelectedIndexChanged);
            this.m_SchemaComboBox.DropDown += new System.EventHandler(this.m_SchemaComboBox_DropDown);

            //
            // checkBoxEXEAndAdd2List
            //
            this.checkBoxEXEAndAdd2List.Checked = true;
            this.checkBoxEXEAndAdd2List.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEXEAndAdd2List.Location = new System.Drawing.Point(248, 16);
            this.checkBoxEXEAndAdd2List.Name = "checkBoxEXEAndAdd2List";
            this.checkBoxEXEAndAdd2List.Size = new System.Drawing.Size(208, 16);
            this.checkBoxEXEAndAdd2List.TabIndex = 3;
            this.checkBoxEXEAndAdd2List.Text = "即実行したSQL文を一覧に追加(&M)";
            this.toolTip1.SetToolTip(this.checkBoxEXEAndAdd2List, "即実行ともに一覧に追加");
            //
            // buttonExeImedinata
            //
            this.buttonExeImedinata.Location = new System.Drawing.Point(464, 13);
            this.buttonExeImedinata.Name = "buttonExeImedinata";
            this.buttonExeImedinata.Size = new System.Drawing.Size(80, 24);
            this.buttonExeImedinata.TabIndex = 4;
            this.buttonExeImedinata.Text = "即実行(&J)";
            this.toolTip1.SetToolTip(this.buttonExeImedinata, "SQL文を即実行");
            this.buttonExeImedinata.Click += new System.EventHandler(this.buttonExeImedinata_Click);
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(16, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "SQL文";
            //
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Controls.Add(this.comboBoxKeyWord);
            this.groupBox6.Location = new System.Drawing.Point(441, 160);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(112, 64);
            this.groupBox6.TabIndex = 15;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "KeyWord追加";
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(17, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "追加(&K)";
            this.toolTip1.SetToolTip(this.button1, "これで選択したKeyWordをSQL文にセット");
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // comboBoxKeyWord
            //
            this.comboBoxKeyWord.Items.AddRange(new object[] {
            "ADD",
            "ALERT",
            "ALL",
            "AND",
            "ANY",
            "AS",
            "Cascade",
            "Check",
            "Constraint",
            "Disable",
            "Drop",
            "Enable",
            "Forgein Key",
            "From",
            "Group By",
            "Having",
            "IN",
            "Join",
            "LIKE",
            "Modify",
            "NOT",
            "NOT NULL",
            "OR",
            "ORDER BY",
            "Primary Key",
            "UNIQUE",
            "Using",
            "View",
            "Where",
            "With Check Option"});
            this.comboBoxKeyWord.Location = new System.Drawing.Point(7, 16);
            this.comboBoxKeyWord.Name = "comboBoxKeyWord";
            this.comboBoxKeyWord.Size = new System.Drawing.Size(104, 20);
            this.comboBoxKeyWord.Sorted = true;
            this.comboBoxKeyWord.TabIndex = 0;
            this.comboBoxKeyWord.Text = "Where";
            this.toolTip1.SetToolTip(this.comboBoxKeyWord, "SQL文のｷ-ﾜｰﾄﾞ選択");
            this.comboBoxKeyWord.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxKeyWord_KeyUp);
            this.comboBoxKeyWord.DropDown += new System.EventHandler(this.comboBoxKeyWord_DropDown);
            //
            // checkBox1
            //
            this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox1.Location = new System.Drawing.Point(8, 48);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(16, 72);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "連続追加";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.toolTip1.SetToolTip(this.checkBox1, "ここをﾁｪｯｸすると下記からの追加項目間に「,」を入れる");
            //
            // buttonFunADD
            //
            this.buttonFunADD.Location = new System.Drawing.Point(104, 198);
            this.buttonFunADD.Name = "buttonFunADD";
            this.buttonFunADD.Size = new System.Drawing.Size(75, 23);
            this.buttonFunADD.TabIndex = 12;
            this.buttonFunADD.Text = "追加(&U)";
            this.toolTip1.SetToolTip(this.buttonFunADD, "これで選択した関数をSQL文にセット");
            this.buttonFunADD.Click += new System.EventHandler(this.buttonFunADD_Click);
            //
            // buttonCommandAdd
            //
            this.buttonCommandAdd.Location = new System.Drawing.Point(12, 198);
            this.buttonCommandAdd.Name = "buttonCommandAdd";
            this.buttonCommandAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonCommandAdd.TabIndex = 9;
            this.buttonCommandAdd.Text = "追加(&C)";
            this.toolTip1.SetToolTip(this.buttonCommandAdd, "これで選択したｺﾏﾝﾄﾞをSQL文にセット");
            this.buttonCommandAdd.Click += new System.EventHandler(this.buttonCommandAdd_Click);
            //
            // SetToTextBox
            //
            this.SetToTextBox.Location = new System.Drawing.Point(560, 13);
            this.SetToTextBox.Name = "SetToTextBox";
            this.SetToTextBox.Size = new System.Drawing.Size(88, 24);
            this.SetToTextBox.TabIndex = 5;
            this.SetToTextBox.Text = "編集設定(&L)";
            this.toolTip1.SetToolTip(this.SetToTextBox, "SQLｺﾏﾝﾄﾞ一覧に選択中のを入れ替える");
            this.SetToTextBox.Click += new System.EventHandler(this.SetToTextBox_Click);
            //
            // comboBoxFunction
            //
            this.comboBoxFunction.Items.AddRange(new object[] {
            "Add_Months",
            "AVG",
            "Concat",
            "Count",
            "Decode",
            "DisTinct",
            "Initcap",
            "Instr",
            "Lower",
            "MAX",
            "MIN",
            "NVL",
            "Round",
            "Substr",
            "Sum",
            "SYSDate",
            "TO_Char",
            "TO_Date",
            "Trunc",
            "Upper"});
            this.comboBoxFunction.Location = new System.Drawing.Point(96, 176);
            this.comboBoxFunction.Name = "comboBoxFunction";
            this.comboBoxFunction.Size = new System.Drawing.Size(96, 20);
            this.comboBoxFunction.Sorted = true;
            this.comboBoxFunction.TabIndex = 11;
            this.toolTip1.SetToolTip(this.comboBoxFunction, "DBの関数を選択");
            this.comboBoxFunction.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxFunction_KeyUp);
            this.comboBoxFunction.DropDown += new System.EventHandler(this.comboBoxFunction_DropDown);
            //
            // CommandContent
            //
            this.CommandContent.AcceptsTab = true;
            this.CommandContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CommandContent.Location = new System.Drawing.Point(26, 40);
            this.CommandContent.MaxLength = 100000;
            this.CommandContent.Multiline = true;
            this.CommandContent.Name = "CommandContent";
            this.CommandContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.CommandContent.Size = new System.Drawing.Size(674, 120);
            this.CommandContent.TabIndex = 7;
            this.toolTip1.SetToolTip(this.CommandContent, "下記の追加釦又は手入力でSQLｺﾏﾝﾄﾞを作成");
            this.CommandContent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CommandContent_KeyUp);
            //
            // groupBox2
            //
            this.groupBox2.Location = new System.Drawing.Point(0, 160);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(96, 64);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ｺﾏﾝﾄﾞ選択";
            //
            // groupBox3
            //
            this.groupBox3.Location = new System.Drawing.Point(96, 160);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(96, 64);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "関数選択";
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.checkBoxColumnSort);
            this.groupBox4.Controls.Add(this.buttonDataAdd);
            this.groupBox4.Controls.Add(this.comboBoxDataList);
            this.groupBox4.Location = new System.Drawing.Point(192, 160);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(136, 64);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ﾃﾞｰﾀ選択/入力";
            //
            // checkBoxColumnSort
            //
            this.checkBoxColumnSort.Location = new System.Drawing.Point(0, 40);
            this.checkBoxColumnSort.Name = "checkBoxColumnSort";
            this.checkBoxColumnSort.Size = new System.Drawing.Size(72, 16);
            this.checkBoxColumnSort.TabIndex = 1;
            this.checkBoxColumnSort.Text = "列名Sort";
            this.checkBoxColumnSort.CheckedChanged += new System.EventHandler(this.checkBoxColumnSort_CheckedChanged);
            //
            // buttonDataAdd
            //
            this.buttonDataAdd.Location = new System.Drawing.Point(77, 38);
            this.buttonDataAdd.Name = "buttonDataAdd";
            this.buttonDataAdd.Size = new System.Drawing.Size(56, 23);
            this.buttonDataAdd.TabIndex = 2;
            this.buttonDataAdd.Text = "追加(&D)";
            this.toolTip1.SetToolTip(this.buttonDataAdd, "これで選択した列名をSQL文にセット");
            this.buttonDataAdd.Click += new System.EventHandler(this.buttonDataAdd_Click);
            //
            // comboBoxDataList
            //
            this.comboBoxDataList.DropDownWidth = 88;
            this.comboBoxDataList.Location = new System.Drawing.Point(0, 16);
            this.comboBoxDataList.Name = "comboBoxDataList";
            this.comboBoxDataList.Size = new System.Drawing.Size(136, 20);
            this.comboBoxDataList.TabIndex = 0;
            this.comboBoxDataList.Text = "*";
            this.toolTip1.SetToolTip(this.comboBoxDataList, "列名の選択。表名選択でDBから該当列名を取得する");
            this.comboBoxDataList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxDataList_KeyUp);
            this.comboBoxDataList.DropDown += new System.EventHandler(this.comboBoxDataList_DropDown);
            //
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.buttonTableAdd);
            this.groupBox5.Controls.Add(this.TableNameList);
            this.groupBox5.Location = new System.Drawing.Point(330, 160);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(112, 64);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "表名選択/入力";
            //
            // buttonTableAdd
            //
            this.buttonTableAdd.Location = new System.Drawing.Point(16, 38);
            this.buttonTableAdd.Name = "buttonTableAdd";
            this.buttonTableAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonTableAdd.TabIndex = 1;
            this.buttonTableAdd.Text = "追加(&T)";
            this.toolTip1.SetToolTip(this.buttonTableAdd, "これで選択した表名をSQL文にセット");
            this.buttonTableAdd.Click += new System.EventHandler(this.buttonTableAdd_Click);
            //
            // TableNameList
            //
            this.TableNameList.Location = new System.Drawing.Point(3, 16);
            this.TableNameList.Name = "TableNameList";
            this.TableNameList.Size = new System.Drawing.Size(110, 20);
            this.TableNameList.Sorted = true;
            this.TableNameList.TabIndex = 0;
            this.toolTip1.SetToolTip(this.TableNameList, "Loginﾕｰｻﾞのﾃｰﾌﾞﾙ一覧");
            this.TableNameList.SelectedIndexChanged += new System.EventHandler(this.TableNameList_SelectedIndexChanged);
            this.TableNameList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TableNameList_KeyUp);
            this.TableNameList.DropDown += new System.EventHandler(this.TableNameList_DropDown);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(64, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "ｺﾏﾝﾄﾞ種類";
            //
            // buttonAdd2List
            //
            this.buttonAdd2List.Location = new System.Drawing.Point(0, 296);
            this.buttonAdd2List.Name = "buttonAdd2List";
            this.buttonAdd2List.Size = new System.Drawing.Size(88, 32);
            this.buttonAdd2List.TabIndex = 7;
            this.buttonAdd2List.Text = "一覧追加(&I)";
            this.toolTip1.SetToolTip(this.buttonAdd2List, "SQL文の内容をLISTに追加");
            this.buttonAdd2List.Click += new System.EventHandler(this.buttonAdd2List_Click);
            //
            // button2
            //
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(0, 352);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 32);
            this.button2.TabIndex = 10;
            this.button2.Text = "選択削除(&O)";
            this.toolTip1.SetToolTip(this.button2, "Listで選択されたｺﾏﾝﾄﾞを削除");
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem11,
            this.menuItem14,
            this.menuItem5});
            //
            // menuItem1
            //
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem10,
            this.menuItem3,
            this.menuItem4,
            this.menuItemHighLevel,
            this.menuItem9,
            this.menuItem7});
            this.menuItem1.Text = "ファイル(&F)";
            this.menuItem1.Popup += new System.EventHandler(this.menuItem1_Popup);
            //
            // menuItem2
            //
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "開く(&O)";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            //
            // menuItem10
            //
            this.menuItem10.Index = 1;
            this.menuItem10.Text = "開いてﾘｽﾄに追加(&A)";
            this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
            //
            // menuItem3
            //
            this.menuItem3.Enabled = false;
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "保存(&S)";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            //
            // menuItem4
            //
            this.menuItem4.Enabled = false;
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "名前を付けて保存（&M)";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            //
            // menuItemHighLevel
            //
            this.menuItemHighLevel.Index = 4;
            this.menuItemHighLevel.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAutoSave,
            this.menuItemAutoRead});
            this.menuItemHighLevel.Text = "高度(&H)";
            //
            // menuItemAutoSave
            //
            this.menuItemAutoSave.Index = 0;
            this.menuItemAutoSave.Text = "終了時自動保存設定(&S)";
            this.menuItemAutoSave.Click += new System.EventHandler(this.menuItemAutoSave_Click);
            //
            // menuItemAutoRead
            //
            this.menuItemAutoRead.Index = 1;
            this.menuItemAutoRead.Text = "ﾂｰﾙ立上げ時前回SQL一覧復元(&R)";
            this.menuItemAutoRead.Click += new System.EventHandler(this.menuItemAutoRead_Click);
            //
            // menuItem9
            //
            this.menuItem9.Enabled = false;
            this.menuItem9.Index = 5;
            this.menuItem9.Text = "出力内容を名前を付けて保存（&P)";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            //
            // menuItem7
            //
            this.menuItem7.Index = 6;
            this.menuItem7.Text = "終了(&E)";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click_1);
            //
            // menuItem11
            //
            this.menuItem11.Index = 1;
            this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem12,
            this.menuItem13});
            this.menuItem11.Text = "SQL編集(&Q)";
            //
            // menuItem12
            //
            this.menuItem12.Index = 0;
            this.menuItem12.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.menuItem12.Text = "全ｺﾋﾟｰ(&C)";
            this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
            //
            // menuItem13
            //
            this.menuItem13.Index = 1;
            this.menuItem13.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.menuItem13.Text = "全ｸﾘｱ(&R)";
            this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
            //
            // menuItem14
            //
            this.menuItem14.Index = 2;
            this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem16,
            this.menuItem17,
            this.menuItem18});
            this.menuItem14.Text = "ログイン情報履歴(&N)";
            //
            // menuItem16
            //
            this.menuItem16.Checked = true;
            this.menuItem16.Index = 0;
            this.menuItem16.Text = "ログイン履歴保存(&V)";
            this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
            //
            // menuItem17
            //
            this.menuItem17.Index = 1;
            this.menuItem17.Text = "表示中のログイン情報を履歴から削除(&D)";
            this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
            //
            // menuItem18
            //
            this.menuItem18.Index = 2;
            this.menuItem18.Text = "履歴クリア(&)";
            this.menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
            //
            // menuItem5
            //
            this.menuItem5.Index = 3;
            this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHelp,
            this.menuItem6});
            this.menuItem5.Text = "ヘルプ(&H)";
            //
            // menuItemHelp
            //
            this.menuItemHelp.Index = 0;
            this.menuItemHelp.Text = "&Help";
            this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
            //
            // menuItem6
            //
            this.menuItem6.Index = 1;
            this.menuItem6.Text = "バージョン情報(&V)";
            this.menuItem6.Click += new System.EventHandler(this.menuItemVersion_Click);
            //
            // buttonEdit
            //
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Location = new System.Drawing.Point(0, 384);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(88, 32);
            this.buttonEdit.TabIndex = 11;
            this.buttonEdit.Text = "内容編集(&E)";
            this.toolTip1.SetToolTip(this.buttonEdit, "選択したｺﾏﾝﾄﾞをSQL文に設定");
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            //
            // dataGrid1
            //
            this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid1.ContextMenu = this.contextMenu1;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(8, 496);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(692, 144);
            this.dataGrid1.TabIndex = 17;
            this.toolTip1.SetToolTip(this.dataGrid1, "SQL文の実行結果。処理履歴で切替える。マウスの右クリックでクリックボードへ取り込める");
            this.dataGrid1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGrid1_KeyUp);
            //
            // contextMenu1
            //
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8,
            this.menuItemRaedXML2Gdir,
            this.menuItemWrite2XML,
            this.menuItemRecoverCursor});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            //
            // menuItem8
            //
            this.menuItem8.Enabled = false;
            this.menuItem8.Index = 0;
            this.menuItem8.Text = "&Copy";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            //
            // menuItemRaedXML2Gdir
            //
            this.menuItemRaedXML2Gdir.Index = 1;
            this.menuItemRaedXML2Gdir.Text = "XMLﾌｧｲﾙ読み込み(&R)";
            this.menuItemRaedXML2Gdir.Click += new System.EventHandler(this.menuItemRaedXML2Gdir_Click);
            //
            // menuItemWrite2XML
            //
            this.menuItemWrite2XML.Index = 2;
            this.menuItemWrite2XML.Text = "XMLﾌｧｲﾙ書き出し(&W)";
            this.menuItemWrite2XML.Click += new System.EventHandler(this.menuItemWrite2XML_Click);
            //
            // menuItemRecoverCursor
            //
            this.menuItemRecoverCursor.Checked = true;
            this.menuItemRecoverCursor.Index = 3;
            this.menuItemRecoverCursor.Text = "再読取時のカーソル位置復元(&U)";
            this.menuItemRecoverCursor.Click += new System.EventHandler(this.menuItemRecoverCursor_Click);
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(154, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 22;
            this.label1.Text = "UserID:";
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(281, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 24;
            this.label2.Text = "Passward:";
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(0, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "DataBase名:";
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(16, 456);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "実行履歴";
            //
            // comboBoxProcessed
            //
            this.comboBoxProcessed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProcessed.DropDownWidth = 144;
            this.comboBoxProcessed.Location = new System.Drawing.Point(80, 456);
            this.comboBoxProcessed.Name = "comboBoxProcessed";
            this.comboBoxProcessed.Size = new System.Drawing.Size(144, 20);
            this.comboBoxProcessed.TabIndex = 14;
            this.toolTip1.SetToolTip(this.comboBoxProcessed, "実行したSelect文の履歴を切り替え、Data表示を行う");
            this.comboBoxProcessed.SelectedIndexChanged += new System.EventHandler(this.comboBoxProcessed_SelectedIndexChanged);
            this.comboBoxProcessed.DropDown += new System.EventHandler(this.comboBoxProcessed_DropDown);
            //
            // buttonGetTableList
            //
            this.buttonGetTableList.Location = new System.Drawing.Point(594, 4);
            this.buttonGetTableList.Name = "buttonGetTableList";
            this.buttonGetTableList.Size = new System.Drawing.Size(106, 24);
            this.buttonGetTableList.TabIndex = 4;
            this.buttonGetTableList.Text = "Table一覧取得(&G)";
            this.toolTip1.SetToolTip(this.buttonGetTableList, "DBからﾃｰﾌﾞﾙの一覧を取得");
            this.buttonGetTableList.Click += new System.EventHandler(this.buttonGetTableList_Click);
            //
            // buttonClearHistory
            //
            this.buttonClearHistory.Location = new System.Drawing.Point(232, 453);
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.buttonClearHistory.Size = new System.Drawing.Size(112, 24);
            this.buttonClearHistory.TabIndex = 15;
            this.buttonClearHistory.Text = "履歴ｸﾘｱ(&R)";
            this.toolTip1.SetToolTip(this.buttonClearHistory, "実行履歴のｸﾘｱ");
            this.buttonClearHistory.Click += new System.EventHandler(this.button3_Click);
            //
            // SqlFileName
            //
            this.SqlFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SqlFileName.Location = new System.Drawing.Point(0, 264);
            this.SqlFileName.Name = "SqlFileName";
            this.SqlFileName.ReadOnly = true;
            this.SqlFileName.Size = new System.Drawing.Size(702, 19);
            this.SqlFileName.TabIndex = 6;
            this.toolTip1.SetToolTip(this.SqlFileName, "SQLスクリプトﾌｧｲﾙ名");
            //
            // labelCommandState
            //
            this.labelCommandState.Location = new System.Drawing.Point(528, 16);
            this.labelCommandState.Name = "labelCommandState";
            this.labelCommandState.Size = new System.Drawing.Size(152, 16);
            this.labelCommandState.TabIndex = 2;
            this.toolTip1.SetToolTip(this.labelCommandState, "選択されたSQLｺﾏﾝﾄﾞの実行状態");
            //
            // buttonListItemUp
            //
            this.buttonListItemUp.Enabled = false;
            this.buttonListItemUp.Location = new System.Drawing.Point(0, 328);
            this.buttonListItemUp.Name = "buttonListItemUp";
            this.buttonListItemUp.Size = new System.Drawing.Size(32, 24);
            this.buttonListItemUp.TabIndex = 8;
            this.buttonListItemUp.Text = "↑";
            this.toolTip1.SetToolTip(this.buttonListItemUp, "選択されたSQL文を１つへに移動");
            this.buttonListItemUp.Click += new System.EventHandler(this.buttonListItemUp_Click);
            //
            // buttonListitemDown
            //
            this.buttonListitemDown.Enabled = false;
            this.buttonListitemDown.Location = new System.Drawing.Point(56, 328);
            this.buttonListitemDown.Name = "buttonListitemDown";
            this.buttonListitemDown.Size = new System.Drawing.Size(32, 24);
            this.buttonListitemDown.TabIndex = 9;
            this.buttonListitemDown.Text = "↓";
            this.toolTip1.SetToolTip(this.buttonListitemDown, "選択されたSQL文を１つ下へ移動");
            this.buttonListitemDown.Click += new System.EventHandler(this.buttonListitemDown_Click);
            //
            // progressBarSQLExe
            //
            this.progressBarSQLExe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarSQLExe.Location = new System.Drawing.Point(8, 40);
            this.progressBarSQLExe.Name = "progressBarSQLExe";
            this.progressBarSQLExe.Size = new System.Drawing.Size(692, 16);
            this.progressBarSQLExe.TabIndex = 0;
            this.toolTip1.SetToolTip(this.progressBarSQLExe, "SQL文実行状況");
            //
            // DataBasename
            //
            this.DataBasename.Location = new System.Drawing.Point(64, 5);
            this.DataBasename.Name = "DataBasename";
            this.DataBasename.Size = new System.Drawing.Size(86, 20);
            this.DataBasename.TabIndex = 0;
            this.toolTip1.SetToolTip(this.DataBasename, "DB接続名の入力");
            this.DataBasename.SelectedIndexChanged += new System.EventHandler(this.DataBasename_SelectedIndexChanged);
            this.DataBasename.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataBasename_KeyUp);
            this.DataBasename.DropDown += new System.EventHandler(this.DataBasename_DropDown);
            //
            // UserName
            //
            this.UserName.Location = new System.Drawing.Point(198, 3);
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(83, 20);
            this.UserName.TabIndex = 1;
            this.toolTip1.SetToolTip(this.UserName, "DBへのLogin名の入力");
            this.UserName.SelectedIndexChanged += new System.EventHandler(this.UserName_SelectedIndexChanged);
            this.UserName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UserName_KeyUp);
            this.UserName.DropDown += new System.EventHandler(this.UserName_DropDown);
            //
            // PasswardName
            //
            this.PasswardName.Location = new System.Drawing.Point(339, 4);
            this.PasswardName.Name = "PasswardName";
            this.PasswardName.PasswordChar = '*';
            this.PasswardName.Size = new System.Drawing.Size(82, 19);
            this.PasswardName.TabIndex = 2;
            this.toolTip1.SetToolTip(this.PasswardName, "DBへのLoginﾊﾟｽﾜｰﾄﾞの入力");
            //
            // buttonEXESQL
            //
            this.buttonEXESQL.Location = new System.Drawing.Point(344, 453);
            this.buttonEXESQL.Name = "buttonEXESQL";
            this.buttonEXESQL.Size = new System.Drawing.Size(112, 24);
            this.buttonEXESQL.TabIndex = 16;
            this.buttonEXESQL.Text = "選択SQL実行(&X)";
            this.toolTip1.SetToolTip(this.buttonEXESQL, "一覧から選択されたSQL文を実行");
            this.buttonEXESQL.Click += new System.EventHandler(this.buttonEXESQL_Click);
            //
            // m_ServerIP
            //
            this.m_ServerIP.FormattingEnabled = true;
            this.m_ServerIP.Location = new System.Drawing.Point(500, 5);
            this.m_ServerIP.Name = "m_ServerIP";
            this.m_ServerIP.Size = new System.Drawing.Size(85, 20);
            this.m_ServerIP.TabIndex = 3;
            this.toolTip1.SetToolTip(this.m_ServerIP, "サーバーのアドレスを指定してください");
            this.m_ServerIP.SelectedIndexChanged += new System.EventHandler(this.m_ServerIP_SelectedIndexChanged);
            this.m_ServerIP.DropDown += new System.EventHandler(this.m_ServerIP_DropDown);
            //
            // groupBoxResult
            //
            this.groupBoxResult.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBoxResult.Controls.Add(this.progressBarSQLExe);
            this.groupBoxResult.Controls.Add(this.labelCommandState);
            this.groupBoxResult.Location = new System.Drawing.Point(0, 440);
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.Size = new System.Drawing.Size(702, 200);
            this.groupBoxResult.TabIndex = 13;
            this.groupBoxResult.TabStop = false;
            this.groupBoxResult.Text = "実行結果一覧";
            //
            // timer1
            //
            this.timer1.Tick += new System.EventHandler(this.TimeOut);
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(426, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 17);
            this.label7.TabIndex = 29;
            this.label7.Text = "Server\'sIP";
            //
            // SQLGeneration
            //
            this.AllowDrop = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(704, 645);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonEXESQL);
            this.Controls.Add(this.DataBasename);
            this.Controls.Add(this.m_ServerIP);
            this.Controls.Add(this.buttonListitemDown);
            this.Controls.Add(this.buttonListItemUp);
            this.Controls.Add(this.SqlFileName);
            this.Controls.Add(this.buttonClearHistory);
            this.Controls.Add(this.buttonGetTableList);
            this.Controls.Add(this.comboBoxProcessed);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.buttonAdd2List);
            this.Controls.Add(this.groupBoxResult);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.UserName);
            this.Controls.Add(this.PasswardName);
            this.Controls.Add(this.listBoxCommand);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "SQLGeneration";
            this.Text = "簡単にSQL作成＆PostGresSQL DBアクセスツール";
            this.Closed += new System.EventHandler(this.SQLGeneration_Closed);
            this.Resize += new System.EventHandler(this.SQLGeneration_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.groupBoxResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // [STAThread] runs the form on a single-threaded apartment, which the clipboard calls
            // and file drag-and-drop need.
            Application.Run(new SQLGeneration());
        }

        /// <summary>
        /// Rebuilds the command choices for the chosen statement kind: 0 is query, 1 is DML, 2 is
        /// DDL, and any other index, including -1, is transaction control. The add buttons are
        /// enabled again each time.
        /// </summary>
        private void comboBoxCommand_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            comboBoxCommandList.Items.Clear();
            comboBoxCommandList.Text = "";
            buttonFunADD.Enabled = true;
            buttonDataAdd.Enabled = true;
            button1.Enabled = true;
            switch (comboBoxCommand.SelectedIndex)
            {
                case 0:
                    comboBoxCommandList.Items.Add("Select");
                    // Only the query kind preselects a command. The other kinds leave the text
                    // empty until one is picked.
                    comboBoxCommandList.Text = "Select";
                    break;
                case 1:
                    comboBoxCommandList.Items.Add("Insert into");
                    comboBoxCommandList.Items.Add("Update");
                    comboBoxCommandList.Items.Add("Delete");
                    comboBoxCommandList.Items.Add("Merge into");
                    break;
                case 2:
                    comboBoxCommandList.Items.Add("Create");
                    comboBoxCommandList.Items.Add("Alter");
                    comboBoxCommandList.Items.Add("Drop");
                    comboBoxCommandList.Items.Add("Rename");
                    comboBoxCommandList.Items.Add("Truncate");
                    comboBoxCommandList.Items.Add("Grant");
                    comboBoxCommandList.Items.Add("Revoke");
                    break;
                default:
                    comboBoxCommandList.Items.Add("Commit");
                    comboBoxCommandList.Items.Add("RollBack");
                    comboBoxCommandList.Items.Add("SavePoint");
                    break;

            }
        }

        /// <summary>
        /// Replaces the first selected list row with the flattened editor text and adds a trailing
        /// ';', so the row matches rows made by buttonAdd2List_Click. When several rows are
        /// selected, only the lowest-indexed one changes.
        /// </summary>
        private void SetToTextBox_Click(object sender, System.EventArgs e)
        {
            string CommandContentForList = GetGeneratteSQL();
            if (CommandContentForList.Length == 0)
            {
                MessageBox.Show(this, "設定するものがありません", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (listBoxCommand.SelectedIndices.Count > 0)
            {
                string tempCommandContentForList = CommandContentForList;
                if (!tempCommandContentForList.EndsWith(";"))
                {
                    tempCommandContentForList += ";";
                }
                int iSelIndex = listBoxCommand.SelectedIndices[0];
                // Removing and inserting at the same index keeps the row in place, and MarkList
                // stays aligned because the row count does not change.
                listBoxCommand.Items.RemoveAt(iSelIndex);
                listBoxCommand.Items.Insert(iSelIndex, tempCommandContentForList);
                HasBeeEdited = true;
            }
            else
            {
                MessageBox.Show(this, "ListBoxで変更したいコマンドを選択してから編集設定を実施して下さい。又は、ListBoxに追加したい場合、「一覧追加」釦を押して下さい", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Grows listBoxCommand.HorizontalExtent to the measured pixel width of one row. It never
        /// shrinks, so the scroll range stays as wide as the widest row ever added.
        /// </summary>
        private void SetHorizontalExtentSize(int itemIndex)
        {
            Graphics gp = listBoxCommand.CreateGraphics();
            int iWidth = (int)gp.MeasureString(listBoxCommand.Items[itemIndex].ToString(), listBoxCommand.Font).Width;
            if (listBoxCommand.HorizontalExtent < iWidth)
            {
                listBoxCommand.HorizontalExtent = iWidth;
            }
            gp.Dispose();
        }

        /// <summary>
        /// Adds the chosen command word. Any exception from the clipboard or paste is swallowed, so
        /// a failed add does nothing.
        /// </summary>
        private void buttonCommandAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (comboBoxCommandList.Text != "")
                {
                    AddStringToTextBox(comboBoxCommandList.Text, e);
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Inserts AddWord at the caret with a leading space, or with a comma when checkBox1 is
        /// checked, so "ename" becomes ",ename". A selection is replaced directly. With no
        /// selection the word goes through the clipboard and Paste, which overwrites what the user
        /// had copied.
        /// </summary>
        private void AddStringToTextBox(string AddWord, System.EventArgs e)
        {
            string wrd = " " + AddWord;

            if (checkBox1.Checked)
            {
                wrd = "," + AddWord;
            }
            if (CommandContent.SelectionLength > 0)
            {
                CommandContent.SelectedText = wrd;
            }
            else
            {
                Clipboard.SetDataObject(wrd);
                CommandContent.Paste();
            }
            CommandContent.Focus();
            // Moves the caret past the inserted text and leaves nothing selected, so the next add
            // follows it.
            CommandContent.SelectionStart += CommandContent.SelectionLength;
            CommandContent.SelectionLength = 0;
        }
        /// <summary>
        /// Same flow as buttonCommandAdd_Click for the chosen function name.
        /// </summary>
        private void buttonFunADD_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (comboBoxFunction.Text != "")
                {
                    this.AddStringToTextBox(comboBoxFunction.Text, e);
                }
            }
            catch
            {

            }
        }
        private void buttonDataAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (comboBoxDataList.Text != "")
                {
                    AddStringToTextBox(comboBoxDataList.Text, e);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds a schema-qualified name from the schema combo and the table list. It adds a
        /// keyword that fits the statement the editor starts with. Example: editor "Select *",
        /// schema public and table emp give " From public.emp". With checkBox1 checked no keyword
        /// is added, because the name follows a comma.
        /// </summary>
        private void buttonTableAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (TableNameList.Text != "")
                {
                    string wrd;

                    if (!checkBox1.Checked)
                    {
                        // The editor text is trimmed and lower-cased before the prefix test, so
                        // leading blanks and case do not matter.
                        if (CommandContent.Text.Trim().ToLower().IndexOf("select") == 0 || CommandContent.Text.Trim().ToLower().IndexOf("delete") == 0)
                        {
                            wrd = "From " + m_SchemaComboBox.Text + "." + TableNameList.Text;
                        }
                        else if (CommandContent.Text.Trim().ToLower().IndexOf("update") == 0)
                        {
                            // An UPDATE gets "schema.table Set ", so column assignments can follow
                            // directly.
                            wrd = m_SchemaComboBox.Text + "." + TableNameList.Text + " Set ";
                        }
                        else
                        {
                            wrd = m_SchemaComboBox.Text + "." + TableNameList.Text;
                        }

                    }
                    else
                    {
                        wrd = m_SchemaComboBox.Text + "." + TableNameList.Text;
                    }

                    AddStringToTextBox(wrd, e);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Inserts the keyword with a leading space. Unlike AddStringToTextBox, it ignores the
        /// comma option and leaves the caret where Paste put it.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            string wrd = " " + comboBoxKeyWord.Text;
            if (CommandContent.SelectionLength > 0)
            {
                CommandContent.SelectedText = wrd;
            }
            else
            {
                Clipboard.SetDataObject(wrd);
                CommandContent.Paste();
            }
            CommandContent.Focus();
        }
        /// <summary>
        /// Joins the editor's non-blank lines, each trimmed, with single spaces and trims the
        /// result, so a multi-line statement becomes one list row. Example: lines "  select *", ""
        /// and "from t " give "select * from t". Spacing inside a line is kept. Text that is only
        /// whitespace gives "".
        /// </summary>
        private string GetGeneratteSQL()
        {
            int iLine = CommandContent.Lines.Length;
            string CommandContentForList = "";
            for (int i = 0; i < iLine; i++)
            {
                string lineContent = CommandContent.Lines[i].Trim();
                if (lineContent.Length > 0)
                {
                    CommandContentForList += (lineContent + " ");
                }
            }
            return CommandContentForList.Trim();
        }
        /// <summary>
        /// Adds the flattened editor text, ending in ';', just below the first selected row, or at
        /// the end when nothing is selected. The new row becomes the only selection and the editor
        /// is cleared.
        /// </summary>
        private void buttonAdd2List_Click(object sender, System.EventArgs e)
        {
            string CommandContentForList = GetGeneratteSQL();
            if (CommandContentForList != "")
            {
                if (!CommandContentForList.EndsWith(";"))
                {
                    CommandContentForList += ";";
                }
                int iIndex;
                if (listBoxCommand.Items.Count > 0 && listBoxCommand.SelectedItems.Count > 0)
                {
                    iIndex = listBoxCommand.SelectedIndices[0] + 1;
                    // Keeps MarkList aligned with the inserted row. It goes first, because Mono
                    // paints the list inside Items.Insert.
                    MarkList.Insert(iIndex, false);
                    listBoxCommand.Items.Insert(iIndex, CommandContentForList);
                }
                else
                {
                    // Items.Add returns the new row's index, which is used to select the row and
                    // size the scroll extent.
                    iIndex = listBoxCommand.Items.Add(CommandContentForList);
                    MarkList.Add(false);
                }
                // The list allows multiple selection, so it is cleared first to leave only the new
                // row selected.
                listBoxCommand.ClearSelected();
                listBoxCommand.SelectedIndex = iIndex;
                CommandContent.Clear();
                CommandContent.Text = "";
                HasBeeEdited = true;
                SetHorizontalExtentSize(iIndex);
            }
        }


        /// <summary>
        /// Deletes each selected row and its mark. The list is hidden during the loop so it is not
        /// repainted for every row.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            int SelSum = listBoxCommand.SelectedItems.Count;
            ListBox.SelectedIndexCollection SelectedIndexes = listBoxCommand.SelectedIndices;
            listBoxCommand.Hide();
            // Mono keeps the top index while the rows under it are removed, and throws once the
            // count falls to it.
            listBoxCommand.TopIndex = 0;
            // Walks the selection from its last entry down. Removing the highest selected row
            // never shifts the lower ones still waiting. Example: with rows 2 and 5 selected, row
            // 5 goes first, then row 2, and index i still finds row 2 in the shrinking live
            // collection.
            for (int i = SelSum - 1; i > -1; i--)
            {
                int iSelIndex = SelectedIndexes[i];
                listBoxCommand.Items.RemoveAt(iSelIndex);
                MarkList.RemoveAt(iSelIndex);
            }
            listBoxCommand.Show();
            listBoxCommand.Focus();
            HasBeeEdited = true;
        }


        /// <summary>
        /// Offers to save unsaved edits, asking for a file name when none is set. Cancel aborts the
        /// open, and No discards the edits. It then replaces the list with the chosen file.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            DialogResult res;
            if (HasBeeEdited)
            {
                // Yes saves before opening, No drops the edits, and Cancel keeps the current list.
                res = MessageBox.Show(this, "編集したSQLを保存しますか", "メッセージ", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (res == DialogResult.Yes)
                {
                    if (Filename == "")
                    {
                        // If this Save As dialog is cancelled, the open still goes ahead.
                        this.menuItem4_Click(sender, e);
                    }
                    else
                    {
                        this.menuItem3_Click(sender, e);
                    }
                }
                else if (res == DialogResult.Cancel)
                {
                    return;
                }
            }
            string strReadFilename = "";
            // Passing true clears the list and marks, and AddCommand2ListBox sets Filename itself.
            // When the dialog is cancelled, Filename keeps its old value, which the next line
            // shows again.
            AddCommand2ListBox(true, out strReadFilename);
            SqlFileName.Text = this.Filename;
        }

        /// <summary>
        /// Overwrites Filename with one list row per line in Shift-JIS and clears HasBeeEdited.
        /// With no file name it does nothing. ReadSqlToList rejoins these lines by ';' when the
        /// file is opened again.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            if (Filename != "")
            {
                try
                {
                    StreamWriter strm = new StreamWriter(Filename, false, Encoding.GetEncoding("Shift-JIS"));
                    int i = listBoxCommand.Items.Count;
                    for (int j = 0; j < i; j++)
                    {
                        strm.WriteLine(listBoxCommand.Items[j].ToString());
                    }
                    strm.Close();
                    HasBeeEdited = false;
                }
                catch (IOException exIO)
                {
                    MessageBox.Show(this, exIO.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Save As: asks for a path, writes the rows, and makes that path the list's file. Cancel
        /// leaves the file name and edit state unchanged. The row count is read before the dialog
        /// opens.
        /// </summary>
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            int i = listBoxCommand.Items.Count;
            try
            {
                SaveFileDialog Savefile1 = new System.Windows.Forms.SaveFileDialog();
                Savefile1.DefaultExt = "sql";
                Savefile1.Filter = "SQLﾌｧｲﾙ|*.sql|全てのﾌｧｲﾙ|*.*";
                if (Savefile1.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter strm = new StreamWriter(Savefile1.FileName, false, Encoding.GetEncoding("Shift-JIS"));
                    for (int j = 0; j < i; j++)
                    {
                        strm.WriteLine(listBoxCommand.Items[j].ToString());
                    }
                    strm.Close();
                    this.Filename = Savefile1.FileName;
                    SqlFileName.Text = this.Filename;
                    HasBeeEdited = false;
                }
            }
            catch (IOException exIO)
            {
                MessageBox.Show(this, exIO.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (ArgumentNullException exargument)
            {
                MessageBox.Show(this, exargument.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        private void menuItemVersion_Click(object sender, System.EventArgs e)
        {
            MessageBoxWithOption VersionWin = new MessageBoxWithOption("バージョン情報", "簡単にSQL作成＆PostGresSQL DBアクセスツール Verssion 3.4 作成者：山田 太郎", false, false);
            VersionWin.ShowDialog();
        }

        /// <summary>
        /// Records the current login in history unless an entry with the same user and database
        /// already exists. Password and server are not compared. New entries go to index 0 of all
        /// four parallel lists, so the most recent login comes first.
        /// </summary>
        private void SetUserHis()
        {
            int cnt1 = UserName.Items.Count;
            bool IsAddDBname = true;
            for (int cnt = 0; cnt < UserName.Items.Count; cnt++)
            {
                // Reads DataBasename.Items at the same position, relying on the lists having equal
                // length.
                if ((UserName.Items[cnt].ToString() == UserName.Text) &&
                    (DataBasename.Items[cnt].ToString() == DataBasename.Text))
                {
                    IsAddDBname = false;
                    break;
                }
            }
            if (IsAddDBname)
            {
                // Example: with 50 entries, index 49 is removed from each of the four lists before
                // the insert at 0, so the count stays at 50.
                if (cnt1 == USERNAMEHISNUM)
                {
                    UserName.Items.RemoveAt(USERNAMEHISNUM - 1);
                    DataBasename.Items.RemoveAt(USERNAMEHISNUM - 1);
                    PassWordHis.RemoveAt(USERNAMEHISNUM - 1);
                    m_ServerIP.Items.RemoveAt(USERNAMEHISNUM - 1);
                }

                UserName.Items.Insert(0, UserName.Text);
                DataBasename.Items.Insert(0, DataBasename.Text);
                PassWordHis.Insert(0, PasswardName.Text);
                m_ServerIP.Items.Insert(0, m_ServerIP.Text);
            }
        }
        /// <summary>
        /// Copies the first selected row into the editor. SetToTextBox_Click writes the edited text
        /// back to that row.
        /// </summary>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            int i = listBoxCommand.SelectedIndices.Count;
            if (i > 0)
            {
                CommandContent.Text = listBoxCommand.Items[listBoxCommand.SelectedIndices[0]].ToString();
            }
        }
        /// <summary>
        /// Makes sure cnOra is open for the database named by the login fields, and returns true
        /// when the caller may run SQL. On first use it opens the connection, begins a transaction,
        /// records the connection string and adds the login to history. If the connection is open
        /// with the same string, nothing happens. If the fields changed, the user must confirm the
        /// reconnect and choose what to do with pending DML; Cancel there returns false. Exceptions
        /// from Open reach the caller, whose catch blocks report them.
        /// </summary>
        private bool ConnectSession()
        {
            bool Rtncd = false;
            try
            {
                cmdPerson.Connection = cnOra;

                // The whole string is compared with lastConectDBstring, so a changed password or
                // server counts as a new session as well.
                string strserver = "Driver={PostgreSQL ANSI};database=" +
                DataBasename.Text + ";server=" + m_ServerIP.Text + ";port=5432;uid=" +
                UserName.Text + ";PWD=" + PasswardName.Text +
                 ";sslmode=prefer;readonly=0;protocol=7.4-1;fakeoidindex=0;showoidcolumn=0;rowversioning=0;showsystemtables=0;fetch=100;socket=4096;unknownsizes=0;maxvarcharsize=255;maxlongvarcharsize=8190;debug=0;commlog=0;optimizer=1;ksqo=1;usedeclarefetch=0;textaslongvarchar=1;unknownsaslongvarchar=0;boolsaschar=1;parse=0;cancelasfreestmt=0;extrasystableprefixes=dd_;lfconversion=1;updatablecursors=1;disallowpremature=0;trueisminus1=0;bi=0;byteaaslongvarbinary=0;useserversideprepare=0;lowercaseidentifier=0;xaopt=1";
                if (this.Isconnecting == false)
                {
                    cnOra.ConnectionString = strserver;
                    cnOra.Open();
                    Isconnecting = true;
                    // Every statement runs inside this transaction. Nothing is kept until a COMMIT
                    // row runs or the reconnect or close prompt commits it.
                    cmdPerson.Transaction = cnOra.BeginTransaction();
                    lastConectDBstring = strserver;
                    // History is updated only after Open succeeded, so a failed login is not
                    // remembered.
                    this.SetUserHis();
                }
                else if (!lastConectDBstring.Equals(strserver))
                {
                    if (MessageBox.Show(this, "セッションを接続し直してもいいですか", "メッセージ",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        DialogResult dlgrst;
                        if (this.NeedCommitFlag)
                        {
                            dlgrst = MessageBox.Show(this, "DB変更しましたが、Commitしますか", "メッセージ",
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                            if (dlgrst == DialogResult.Yes)
                            {
                                cmdPerson.Transaction.Commit();
                                this.NeedCommitFlag = false;
                            }
                            else if (dlgrst == DialogResult.Cancel)
                            {
                                return false;
                            }
                            else
                            {
                                cmdPerson.Transaction.Rollback();
                                this.NeedCommitFlag = false;
                            }
                        }

                        // Closing drops any uncommitted work, which is why the commit question
                        // comes first when NeedCommitFlag is set.
                        cnOra.Close();
                        // If the Open below throws, Isconnecting stays false, and the next call
                        // takes the first-use branch.
                        this.Isconnecting = false;
                        cnOra.ConnectionString = strserver;
                        cnOra.Open();
                        this.Isconnecting = true;
                        this.SetUserHis();
                        cmdPerson.Transaction = cnOra.BeginTransaction();
                        lastConectDBstring = strserver;
                    }
                    else
                    {
                        return false;
                    }
                }
                Rtncd = true;
            }
            catch
            {
                throw;
            }
            return Rtncd;

        }
        /// <summary>
        /// Runs the selected list rows in ascending row order. Only a trailing ';' is stripped
        /// before each statement goes to the driver. The progress bar moves in equal steps and is
        /// set back to 0 at the end. Errors are shown with the failing statement, and false is
        /// returned.
        /// </summary>
        private bool EXESQL_FromList(int SelCount, System.EventArgs e)
        {
            bool Rtncd = false;
            string Commandcontents = "";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // ConnectSession returns false when the user declines a reconnect or cancels the
                // commit question, and then nothing runs.
                if (!ConnectSession())
                {
                    this.Cursor = Cursors.Default;
                    return Rtncd;
                }
                this.labelCommandState.Text = "実行状態:実行中";
                this.labelCommandState.Update();
                this.progressBarSQLExe.Value = 0;
                for (int cnt = 0; cnt < SelCount; cnt++)
                {

                    Commandcontents = listBoxCommand.Items[listBoxCommand.SelectedIndices[cnt]].ToString();
                    if (Commandcontents.EndsWith(";"))
                    {
                        Commandcontents = Commandcontents.Substring(0, Commandcontents.Length - 1);
                    }
                    cmdPerson.CommandText = Commandcontents.Trim();
                    Commandcontents = Commandcontents.Trim();
                    Rtncd = this.EXESQL_Command2(daPerson, Commandcontents);
                    if (!Rtncd)
                    {
                        break;
                    }
                    // Integer percentage of rows done. Example: with 3 rows the bar shows 33, 66
                    // and 100.
                    this.progressBarSQLExe.Value = (cnt + 1) * 100 / SelCount;
                }
                labelCommandState.Text = "実行状態:実行完了";
                this.progressBarSQLExe.Value = 0;
            }
            catch (OdbcException odbcEx)
            {
                // Rows after the failing one are not run. Rows that already ran stay in the open
                // transaction, uncommitted.
                string strError = "ｺﾏﾝﾄﾞ:" + Commandcontents + "\n原因:" + odbcEx.Message;
                MessageBox.Show(this, strError, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (InvalidOperationException ivlEx)
            {
                string strError = "ｺﾏﾝﾄﾞ:" + Commandcontents + "\n原因:" + ivlEx.Message;
                MessageBox.Show(this, strError, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (SystemException SysEx)
            {
                string strError = "ｺﾏﾝﾄﾞ:" + Commandcontents + "\n原因:" + SysEx.Message;
                MessageBox.Show(this, strError, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            this.Cursor = Cursors.Default;
            return Rtncd;
        }
        /// <summary>
        /// Runs one statement on the shared command, whose CommandText the caller must already have
        /// set to the same text. COMMIT and ROLLBACK end the transaction and begin a new one. A
        /// SELECT fills the DataTable named by its text and shows it in the grid. Anything else
        /// runs through ExecuteNonQuery. Returns true on success and rethrows errors.
        /// </summary>
        private bool EXESQL_Command2(OdbcDataAdapter daPerson, string CommandContent)
        {
            bool retValue = true;
            // Reads the grid's cursor before the refill so it can be put back when the same query
            // runs again.
            DataGridCell oldrownumberandCellnumber = dataGrid1.CurrentCell;
            DataGridCell rownumberandCellnumber =
                new DataGridCell(oldrownumberandCellnumber.RowNumber, dataGrid1.CurrentCell.ColumnNumber);
            bool Rtncd = false;
            try
            {
                // Matches exactly after upper-casing, so "commit" is handled here, while "commit
                // work" goes to ExecuteNonQuery.
                if (CommandContent.ToUpper() == "COMMIT")
                {
                    cmdPerson.Transaction.Commit();
                    // A new transaction starts right away, so later statements also run inside
                    // one.
                    cmdPerson.Transaction = cnOra.BeginTransaction();
                    this.NeedCommitFlag = false;
                }
                else if (CommandContent.ToUpper() == "ROLLBACK")
                {
                    cmdPerson.Transaction.Rollback();
                    cmdPerson.Transaction = cnOra.BeginTransaction();
                    this.NeedCommitFlag = false;
                }
                else if (CommandContent.Trim().ToLower().IndexOf("select") == 0)
                {
                    daPerson.SelectCommand = cmdPerson;
                    // A re-run of the same text reuses its table. Its columns and rows are cleared
                    // first, so Fill neither appends rows nor keeps columns from the previous
                    // result.
                    if (this.comboBoxProcessed.FindStringExact(CommandContent) != -1)
                    {
                        this.getDatads.Tables[CommandContent].Columns.Clear();
                        this.getDatads.Tables[CommandContent].Clear();
                    }
                    // With a table name, Fill creates the table in getDatads on first use and
                    // loads into the existing one afterwards.
                    daPerson.Fill(getDatads, CommandContent);
                    if (this.comboBoxProcessed.FindStringExact(CommandContent) == -1)
                    {
                        this.comboBoxProcessed.Items.Add(CommandContent);
                    }
                    // retValue starts true, so for each SELECT the grid switches to the new result
                    // here.
                    if (retValue)
                    {
                        dataGrid1.ResetText();
                        dataGrid1.DataSource = getDatads.Tables[CommandContent];
                        // The cursor is restored only when the grid already showed this same
                        // query. Example: refreshing a table while on row 30 returns to row 30.
                        if (this.menuItemRecoverCursor.Checked &&
                            comboBoxProcessed.Text == CommandContent &&
                            dataGrid1.CaptionText == CommandContent)
                        {
                            dataGrid1.Focus();
                            dataGrid1.CurrentCell = rownumberandCellnumber;
                        }
                        retValue = false;
                        // Setting Text on this DropDownList combo selects the matching history
                        // entry.
                        comboBoxProcessed.Text = CommandContent;
                        dataGrid1.CaptionText = CommandContent;
                    }
                    this.CurrentDisplaytable = CommandContent;
                    this.FinishSelectCommand++;
                }
                else
                {
                    cmdPerson.ExecuteNonQuery();
                    // Only these four prefixes set NeedCommitFlag. DDL and other statements leave
                    // it unchanged.
                    if (CommandContent.Trim().ToLower().IndexOf("update") == 0 ||
                        CommandContent.Trim().ToLower().IndexOf("delete") == 0 ||
                        CommandContent.Trim().ToLower().IndexOf("insert into") == 0 ||
                        CommandContent.Trim().ToLower().IndexOf("merge into") == 0)
                    {
                        this.NeedCommitFlag = true;
                    }
                }
                Rtncd = true;
            }
            catch
            {
                throw;
            }
            if (!Rtncd)
            {
                this.labelCommandState.Text = "実行状態:異常終了";
            }
            return Rtncd;
        }

        /// <summary>
        /// Runs the editor's text at once. All four login fields must be filled. On success it
        /// shows the success dialog unless it was turned off, and, when checkBoxEXEAndAdd2List is
        /// checked, adds the text to the list and clears the editor.
        /// </summary>
        private void buttonExeImedinata_Click(object sender, System.EventArgs e)
        {
            if ((this.PasswardName.Text == "") || (UserName.Text == "") || (DataBasename.Text == "") || (this.m_ServerIP.Text == ""))
            {
                MessageBox.Show(this, "UserIDかDataBase名かPassward又はサーバー名を入力していません", "エラーメッセージ",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            string strText = GetGeneratteSQL();
            if (strText != "")
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (!ConnectSession())
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // Removes one trailing ';'. GetGeneratteSQL has already trimmed trailing
                    // spaces, so a final ';' is the last character.
                    if (strText.EndsWith(";"))
                    {
                        strText = strText.Substring(0, strText.Length - 1);
                    }
                    cmdPerson.CommandText = strText;
                    this.labelCommandState.Text = "実行状態:実行中";
                    this.labelCommandState.Update();
                    if (this.EXESQL_Command2(daPerson, strText))
                    {
                        this.Isconnecting = true;

                        if (NotDisPlayFinshSQLMsgNext == "0")
                        {
                            MessageBoxWithOption msgwin = new MessageBoxWithOption("メッセージ", "SQL文正常に実行しました", true, true);
                            msgwin.ShowDialog();
                            // Ticking the option in the dialog sets the flag to "1", and
                            // SaveSetting stores it on close.
                            if (msgwin.NotDisPlayThisMsgNext)
                            {
                                NotDisPlayFinshSQLMsgNext = "1";
                            }
                        }

                        if (checkBoxEXEAndAdd2List.Checked)
                        {
                            // buttonAdd2List_Click flattens the editor again, so the new row is
                            // the text that ran plus ';'.
                            buttonAdd2List_Click(sender, e);
                        }
                        this.labelCommandState.Text = "実行状態:実行完了";
                    }
                }
                catch (OdbcException odbcEx)
                {
                    string strError = "ｺﾏﾝﾄﾞ:" + strText + "\n原因:" + odbcEx.Message;
                    MessageBox.Show(this, strError, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (InvalidOperationException ivlEx)
                {
                    string strError = "ｺﾏﾝﾄﾞ:" + strText + "\n原因:" + ivlEx.Message;
                    MessageBox.Show(this, strError, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (SystemException SysEx)
                {
                    string strError = "ｺﾏﾝﾄﾞ:" + strText + "\n原因:" + SysEx.Message;
                    MessageBox.Show(this, strError, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                MessageBox.Show(this, "実行命令はありません", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// Runs the selected list rows. The success dialog follows the same "0"/"1" rule as
        /// buttonExeImedinata_Click.
        /// </summary>
        private void buttonEXESQL_Click(object sender, System.EventArgs e)
        {
            if ((PasswardName.Text == "") || (UserName.Text == "") || (this.DataBasename.Text == "") || (this.m_ServerIP.Text == ""))
            {
                MessageBox.Show(this, "UserIDかDataBase名かPassward又はサーバー名を入力していません", "エラーメッセージ",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            int iSelectCount = listBoxCommand.SelectedIndices.Count;
            if (iSelectCount > 0)
            {
                if (this.EXESQL_FromList(iSelectCount, e))
                {
                    if (NotDisPlayFinshSQLMsgNext == "0")
                    {
                        MessageBoxWithOption msgwin = new MessageBoxWithOption("メッセージ", "SQL文正常に実行しました", true, true);
                        msgwin.ShowDialog();
                        if (msgwin.NotDisPlayThisMsgNext)
                        {
                            NotDisPlayFinshSQLMsgNext = "1";
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "実行命令を選択して下さい", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs a query and loads the first column of each result row into comboBoxDataList, with
        /// "*" as the text. CommandText and SelectCommand are set before ConnectSession, which
        /// opens or reuses the connection without changing them.
        /// </summary>
        private void SetColumnName(string Commandcontent)
        {
            if ((this.PasswardName.Text == "") || (this.UserName.Text == "") || (this.DataBasename.Text == "") || (this.m_ServerIP.Text == ""))
            {
                MessageBox.Show(this, "UserIDかDataBase名かPassward又はサーバー名を入力していません", "エラーメッセージ",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                cmdPerson.CommandText = Commandcontent;
                daPerson.SelectCommand = cmdPerson;
                if (!ConnectSession())
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                DataSet MyDataSet = new DataSet();
                daPerson.Fill(MyDataSet, "TABLE_NAME");
                this.Isconnecting = true;
                comboBoxDataList.Items.Clear();
                comboBoxDataList.Text = "*";
                foreach (DataRow dataRow in MyDataSet.Tables["TABLE_NAME"].Rows)
                {
                    // Column 0 is read by position, so any query whose first column is a name
                    // works.
                    comboBoxDataList.Items.Add(dataRow[0].ToString());
                }
                this.Cursor = Cursors.Default;
            }
            catch (OdbcException odbcEx)
            {
                MessageBox.Show(this, odbcEx.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Cursor = Cursors.Default;
            }
            catch (InvalidOperationException ivlEx)
            {
                MessageBox.Show(this, ivlEx.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Cursor = Cursors.Default;
            }
        }
        private void TableNameList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int iCount = TableNameList.Items.Count;
            if (iCount > 0)
            {
                // Single quotes are doubled so a schema or table name that contains ' stays inside
                // its string literal. Example: table o'k gives table_name='o''k'.
                string commandStr = "SELECT column_name FROM information_schema.columns where table_schema='" +
                    m_SchemaComboBox.Text.Replace("'", "''") + "' AND table_name='" + TableNameList.Text.Replace("'", "''") + "'";
                SetColumnName(commandStr);
            }
        }

        /// <summary>
        /// Shows the stored result for the chosen statement text in the grid. Nothing happens when
        /// the history is empty.
        /// </summary>
        private void comboBoxProcessed_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxProcessed.Items.Count > 0)
            {
                string strKey = comboBoxProcessed.Items[comboBoxProcessed.SelectedIndex].ToString();
                dataGrid1.ResetText();
                dataGrid1.DataSource = getDatads.Tables[strKey];
                CurrentDisplaytable = strKey;
                dataGrid1.CaptionText = CurrentDisplaytable;
            }
        }

        /// <summary>
        /// Exports the table the grid shows as CSV. The first line is the displayed statement and
        /// the second the column names, each followed by ','. Then comes one line per row with its
        /// values joined by ','. Values come from the grid and are written without quoting.
        /// </summary>
        private void menuItem9_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveFileDialog Savefile1 = new System.Windows.Forms.SaveFileDialog();
                Savefile1.DefaultExt = "csv";
                Savefile1.Filter = "CSVﾌｧｲﾙ|*.csv|全てのﾌｧｲﾙ|*.*";
                if (Savefile1.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter strm = new StreamWriter(Savefile1.FileName, false, Encoding.GetEncoding("Shift-JIS"));
                    strm.WriteLine(CurrentDisplaytable);
                    DataTable dataT = (DataTable)dataGrid1.DataSource;
                    int i, rCnt = dataT.Rows.Count;
                    string writeContents = "";
                    for (int j = 0; j < dataT.Columns.Count; j++)
                    {
                        writeContents += (dataT.Columns[j].ColumnName + ",");
                    }
                    strm.WriteLine(writeContents);
                    writeContents = "";
                    for (i = 0; i < rCnt; i++)
                    {
                        for (int j = 0; j < dataT.Columns.Count; j++)
                        {
                            writeContents += (dataGrid1[i, j] + ",");
                        }
                        // Drops the row's last comma, so "a,b," becomes "a,b". The header line
                        // keeps its trailing comma.
                        writeContents = writeContents.Remove(writeContents.Length - 1, 1);
                        strm.WriteLine(writeContents);
                        writeContents = "";
                    }
                    strm.Close();
                }
            }
            catch (IOException exIO)
            {
                MessageBox.Show(this, exIO.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (ArgumentNullException exargument)
            {
                MessageBox.Show(this, exargument.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Connects, lists every schema from pg_namespace in m_SchemaComboBox, and selects the
        /// first. Selecting it raises SchemaSelectedIndexChanged, which loads that schema's tables
        /// and views.
        /// </summary>
        private void buttonGetTableList_Click(object sender, System.EventArgs e)
        {
            if (PasswardName.Text == "" || UserName.Text == "" || DataBasename.Text == "" || m_ServerIP.Text == "")
            {
                MessageBox.Show(this, "UserIDかDataBase名かPassward又はサーバー名を入力していません", "エラーメッセージ",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!ConnectSession())
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                cmdPerson.CommandText = "SELECT nspname AS schema_name FROM pg_namespace";
                daPerson.SelectCommand = cmdPerson;
                DataSet MyDataSet = new DataSet();
                daPerson.Fill(MyDataSet, "SCHEMA_NAME");
                m_SchemaComboBox.Items.Clear();
                m_SchemaComboBox.Text = "";
                foreach (DataRow dataRow in MyDataSet.Tables["SCHEMA_NAME"].Rows)
                {
                    m_SchemaComboBox.Items.Add(dataRow["schema_name"].ToString());
                }
                // The combo is sorted, so index 0 is the alphabetically first schema.
                m_SchemaComboBox.SelectedIndex = 0;
                this.Isconnecting = true;
            }
            catch (OdbcException odbcEx)
            {
                MessageBox.Show(this, odbcEx.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Cursor = Cursors.Default;
                return;

            }
            catch (InvalidOperationException invldEx)
            {
                MessageBox.Show(this, invldEx.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Cursor = Cursors.Default;
                return;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the result history. A new empty DataSet replaces getDatads, and the table the
        /// grid still points at loses its columns and rows, so the grid shows nothing.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            if (comboBoxProcessed.Items.Count > 0)
            {
                getDatads.Clear();
                getDatads = new DataSet();
                this.comboBoxProcessed.Items.Clear();
                this.comboBoxProcessed.Text = "";
                DataTable DT1 = (DataTable)dataGrid1.DataSource;
                DT1.Columns.Clear();
                DT1.Clear();
                dataGrid1.CaptionText = "";
            }
        }

        private void menuItem7_Click_1(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void comboBoxProcessed_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref comboBoxProcessed);
        }

        private void comboBoxCommandList_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref comboBoxCommandList);
        }
        /// <summary>
        /// Widens a combo's drop-down to the pixel width of its widest item, capped at the primary
        /// screen's width. It only grows. Example: width 96 with items 80 and 210 wide gives 210.
        /// </summary>
        private void CountDropDown(ref ComboBox ObjectComBbox)
        {
            string tmpStrComboBox;
            Rectangle rt = Screen.PrimaryScreen.Bounds;
            Graphics gp = ObjectComBbox.CreateGraphics();
            int wd;
            for (int i = 0; i < ObjectComBbox.Items.Count; i++)
            {
                tmpStrComboBox = ObjectComBbox.Items[i].ToString();
                wd = (int)gp.MeasureString(tmpStrComboBox, ObjectComBbox.Font).Width;
                if (wd > ObjectComBbox.DropDownWidth)
                {
                    ObjectComBbox.DropDownWidth = Math.Min(rt.Width, wd);
                }
            }
            gp.Dispose();
        }
        private void comboBoxFunction_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref comboBoxFunction);
        }

        private void comboBoxDataList_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref comboBoxDataList);
        }

        private void TableNameList_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref TableNameList);
        }

        private void comboBoxKeyWord_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref comboBoxKeyWord);
        }

        /// <summary>
        /// Copies grid data to the clipboard as comma-separated text. The header of column names
        /// keeps a trailing comma, and each selected row follows on its own line. With no row
        /// selected, it copies the text DataGridCell.ToString gives for the current cell, which
        /// describes the cell's row and column numbers.
        /// </summary>
        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            DataTable dataT = (DataTable)dataGrid1.DataSource;
            string writeContents = "";
            for (int j = 0; j < dataT.Columns.Count; j++)
            {
                writeContents += (dataT.Columns[j].ColumnName + ",");
            }
            int selRN = 0;
            for (int i = 0; i < dataT.Rows.Count; i++)
            {
                // IsSelected reports the rows selected as whole rows, for example by clicking row
                // headers.
                if (dataGrid1.IsSelected(i))
                {
                    selRN++;
                    writeContents += "\n";

                    for (int j = 0; j < dataT.Columns.Count; j++)
                    {
                        writeContents += (dataGrid1[i, j] + ",");
                    }
                    writeContents = writeContents.Remove(writeContents.Length - 1, 1);
                }
            }
            if (selRN == 0)
            {
                writeContents = dataGrid1.CurrentCell.ToString();
            }
            Clipboard.SetDataObject(writeContents);
        }
        /// <summary>
        /// Loads settings from HKLM\Software\SQLGenerationPostGres. A missing key skips everything
        /// below it, and the fields keep their defaults. LoginData holds the history as numbered
        /// values DataBasename0, UserID0, PassWard0 and ServerIP0 onward, plus the current login.
        /// The parent key holds the option flags as text.
        /// </summary>
        private void ReadSetting()
        {
            RegistryKey registryKey1 = Registry.LocalMachine.OpenSubKey("Software");
            if (registryKey1 != null)
            {
                RegistryKey registryKey2 = registryKey1.OpenSubKey("SQLGenerationPostGres");
                if (registryKey2 != null)
                {
                    RegistryKey registryKey3 = registryKey2.OpenSubKey("LoginData");
                    if (registryKey3 != null)
                    {
                        // Cast to int because SaveSetting writes this value as a number.
                        LoginInforSave = (int)registryKey3.GetValue("IsSaveLoginInfor", 1);
                        if (LoginInforSave > 0)
                        {
                            menuItem16.Checked = true;
                        }
                        else
                        {
                            menuItem16.Checked = false;
                        }

                        if (menuItem16.Checked)
                        {
                            // The stored count is clamped to USERNAMEHISNUM, so a larger value
                            // cannot overfill the history.
                            DBNameNumAtReg = Math.Min(USERNAMEHISNUM, (int)registryKey3.GetValue("DataBaseNameNum", 0));
                            for (int i = 0; i < DBNameNumAtReg; i++)
                            {
                                string tempStr = "DataBasename" + i.ToString();
                                string ReadDBName = (string)registryKey3.GetValue(tempStr);
                                tempStr = "UserID" + i.ToString();
                                string ReadUserID = (string)registryKey3.GetValue(tempStr);
                                tempStr = "PassWard" + i.ToString();
                                string Readpassward = (string)registryKey3.GetValue(tempStr);
                                tempStr = "ServerIP" + i.ToString();
                                string ReadIPaddress = (string)registryKey3.GetValue(tempStr);
                                DataBasename.Items.Add(ReadDBName);
                                UserName.Items.Add(ReadUserID);
                                // UnprotectPassWard returns a stored value it cannot decrypt as it
                                // is, so a plain-text password still loads.
                                PassWordHis.Add(UnprotectPassWard(Readpassward));
                                m_ServerIP.Items.Add(ReadIPaddress);
                            }
                            DataBasename.Text = (string)registryKey3.GetValue("CurrentDataBasename");
                            UserName.Text = (string)registryKey3.GetValue("CurrentUserID");
                            PasswardName.Text = UnprotectPassWard((string)registryKey3.GetValue("CurrentPassWard"));
                            m_ServerIP.Text = (string)registryKey3.GetValue("CurrentServerIP");
                        }
                        registryKey3.Close();
                    }

                    // These values are read as text, with the field's current value as the
                    // default.
                    NotDisPlayFinshSQLMsgNext = (string)registryKey2.GetValue("NotDisPlayFinshSQLMsgNext", NotDisPlayFinshSQLMsgNext);
                    NotDisPlayAddSqlPlusCommandMsgNext = (string)registryKey2.GetValue("NotDisPlayAddSqlPlusCommandMsgNext", NotDisPlayAddSqlPlusCommandMsgNext);
                    EditorEXE = (string)registryKey2.GetValue("EditorName", EditorEXE);

                    string ReadStr = "";
                    ReadStr = (string)registryKey2.GetValue("AutoRead", ReadStr);
                    // Flags are stored as bool.ToString() text, and lower-casing lets "True"
                    // match.
                    if (ReadStr.ToLower() == "true")
                    {
                        menuItemAutoRead.Checked = true;
                        // Filename is still empty here, so a missing AutoReadFileName gives "".
                        AutoRaedFilename = (string)registryKey2.GetValue("AutoReadFileName", Filename);
                    }
                    string AutoSave = "";
                    AutoSave = (string)registryKey2.GetValue("AutoSave", AutoSave);
                    if (AutoSave.ToLower() == "true")
                    {
                        menuItemAutoSave.Checked = true;
                    }
                    string CursorRecover = "";
                    CursorRecover = (string)registryKey2.GetValue("CursorRecover", CursorRecover);
                    // Cursor restore stays on unless the stored text is "false".
                    if (CursorRecover.ToLower() == "false")
                    {
                        menuItemRecoverCursor.Checked = false;
                    }
                    registryKey2.Close();
                }
                registryKey1.Close();
            }
        }

        /// <summary>
        /// Writes settings back to HKLM, which needs write access to that hive. The history count
        /// saved is the smaller list length, capped at USERNAMEHISNUM. Passwords are stored
        /// encrypted by ProtectPassWard.
        /// </summary>
        private void SaveSetting()
        {
            RegistryKey registryKey1 = Registry.LocalMachine.OpenSubKey("Software", true);
            // CreateSubKey opens the key or creates it, so the first save builds the whole tree.
            RegistryKey registryKey2 = registryKey1.CreateSubKey("SQLGenerationPostGres");
            RegistryKey registryKey3 = registryKey2.CreateSubKey("LoginData");
            registryKey3.SetValue("IsSaveLoginInfor", LoginInforSave);
            if (LoginInforSave > 0)
            {
                // Example: 3 databases and 3 users save 3 entries, and 60 would save 50.
                int SavedNum = Math.Min(Math.Min(DataBasename.Items.Count, UserName.Items.Count), USERNAMEHISNUM);
                registryKey3.SetValue("DataBaseNameNum", SavedNum);
                for (int i = 0; i < SavedNum; i++)
                {
                    string KeyName = "DataBasename" + i.ToString();
                    registryKey3.SetValue(KeyName, DataBasename.Items[i]);
                    KeyName = "UserID" + i.ToString();
                    registryKey3.SetValue(KeyName, UserName.Items[i]);
                    KeyName = "PassWard" + i.ToString();
                    // Reads PassWordHis at the same index. SetUserHis and ReadSetting keep it as
                    // long as the other lists.
                    registryKey3.SetValue(KeyName, ProtectPassWard((string)PassWordHis[i]));
                    KeyName = "ServerIP" + i.ToString();
                    registryKey3.SetValue(KeyName, m_ServerIP.Items[i]);

                }
                // The current login is saved only when there is at least one history entry.
                if (DataBasename.Items.Count > 0)
                {
                    registryKey3.SetValue("CurrentDataBasename", DataBasename.Text);
                    registryKey3.SetValue("CurrentUserID", UserName.Text);
                    registryKey3.SetValue("CurrentPassWard", ProtectPassWard(PasswardName.Text));
                    registryKey3.SetValue("CurrentServerIP", m_ServerIP.Text);
                }
            }
            registryKey3.Close();
            registryKey2.SetValue("NotDisPlayFinshSQLMsgNext", NotDisPlayFinshSQLMsgNext);
            registryKey2.SetValue("NotDisPlayAddSqlPlusCommandMsgNext", NotDisPlayAddSqlPlusCommandMsgNext);
            registryKey2.SetValue("EditorName", EditorEXE);
            registryKey2.SetValue("AutoRead", this.menuItemAutoRead.Checked.ToString());
            registryKey2.SetValue("CursorRecover", menuItemRecoverCursor.Checked.ToString());
            if (this.menuItemAutoRead.Checked)
            {
                // With auto-read on, the next start restores the list from this temp file, which
                // SQLGeneration_Closed writes.
                registryKey2.SetValue("AutoReadFileName", (StartDir + "\\$SQLGenerationTemp.sql"));
            }
            else
            {
                registryKey2.SetValue("AutoReadFileName", "");
            }
            registryKey2.SetValue("AutoSave", this.menuItemAutoSave.Checked.ToString());
            registryKey2.Close();
            registryKey1.Close();
        }

        /// <summary>
        /// Encrypts a password for the current user (DPAPI) before it is stored in HKLM, which
        /// other users of the machine can read.
        /// </summary>
        private static string ProtectPassWard(string PassWard)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(PassWard), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Decrypts a stored password. A value that is not one of ProtectPassWard's, such as the
        /// plain text that earlier versions stored or a missing value, is returned as it is.
        /// </summary>
        private static string UnprotectPassWard(string StoredPassWard)
        {
            try
            {
                // Bad Base64, a failed decryption and a null value all throw SystemException
                // types, so each one returns the stored value unchanged.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(StoredPassWard), null, DataProtectionScope.CurrentUser));
            }
            catch (SystemException)
            {
                return StoredPassWard;
            }
        }

        /// <summary>
        /// On close, it ends the database session with a prompt about uncommitted changes, and
        /// saves the keyword list. It then saves or deletes the auto-read temp file and handles
        /// unsaved list edits according to the auto-save option. Registry settings are written
        /// last.
        /// </summary>
        private void SQLGeneration_Closed(object sender, System.EventArgs e)
        {
            // Runs first, so the commit question comes before any file prompt.
            this.menuItemCutConection_Click(sender, e);
            string sKeyWordFilename = StartDir + "\\KeyWordFile.ini";
            StreamWriter stwr = new StreamWriter(sKeyWordFilename, false, Encoding.GetEncoding("Shift-JIS"));
            for (int i = 0; i < this.comboBoxKeyWord.Items.Count; i++)
            {
                stwr.WriteLine(comboBoxKeyWord.Items[i].ToString());
            }
            stwr.Close();
            int tmpin = listBoxCommand.Items.Count;
            if (menuItemAutoRead.Checked)
            {
                if (tmpin > 0)
                {
                    // Saves to the temp file by swapping Filename for menuItem3_Click and then
                    // restoring both fields, so the user's file name and edit state are untouched.
                    string tmpFileName = Filename;
                    bool tmpHasBeeEdited = HasBeeEdited;
                    Filename = StartDir + "\\$SQLGenerationTemp.sql";
                    menuItem3_Click(sender, e);
                    Filename = tmpFileName;
                    HasBeeEdited = tmpHasBeeEdited;
                }
                else
                {
                    try
                    {
                        // An empty list deletes the temp file, so the next start restores nothing.
                        System.IO.FileInfo fileinfor = new System.IO.FileInfo(StartDir + "\\$SQLGenerationTemp.sql");
                        if (fileinfor.Exists)
                        {
                            fileinfor.Delete();
                        }
                    }
                    catch (IOException exIO)
                    {
                        MessageBox.Show(this, exIO.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    catch (UnauthorizedAccessException exauth)
                    {
                        MessageBox.Show(this, exauth.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    catch (ArgumentNullException exargu)
                    {
                        MessageBox.Show(this, exargu.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    catch (NotSupportedException exPathname)
                    {
                        MessageBox.Show(this, exPathname.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
            // Auto-save writes to Filename without asking. With no file name, it asks whether to
            // choose one.
            if (menuItemAutoSave.Checked)
            {
                if (HasBeeEdited)
                {
                    if (Filename != "")
                    {
                        menuItem3_Click(sender, e);
                    }
                    else
                    {
                        DialogResult dlgresult;
                        dlgresult = MessageBox.Show(this, "ファイル名を指定しないと、自動保存出来ません。ファイル名指定して保存しますか",
                            "メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (dlgresult == DialogResult.Yes)
                        {
                            menuItem4_Click(sender, e);
                        }
                    }
                }
            }
            else if (HasBeeEdited)
            {
                DialogResult res;
                // Yes/No only, because the Closed event comes after the form has closed and cannot
                // be cancelled.
                res = MessageBox.Show(this, "編集したSQLを保存しますか",
                    "メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (res == DialogResult.Yes)
                {
                    if (Filename == "")
                    {
                        menuItem4_Click(sender, e);
                    }
                    else
                    {
                        menuItem3_Click(sender, e);
                    }
                }
            }
            SaveSetting();
        }

        /// <summary>
        /// Ctrl+C or Ctrl+Insert copies the grid selection, but only when the grid menu's Copy item
        /// is enabled. That item starts disabled and is enabled when the grid's context menu opens
        /// with result history.
        /// </summary>
        private void dataGrid1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert)
                {
                    if (menuItem8.Enabled)
                    {
                        menuItem8_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Sets menu items before the File menu opens. CSV export needs result history, Save needs
        /// rows and a file name, and Save As needs rows.
        /// </summary>
        private void menuItem1_Popup(object sender, System.EventArgs e)
        {
            if (comboBoxProcessed.Items.Count > 0)
            {
                menuItem9.Enabled = true;
            }
            else
            {
                menuItem9.Enabled = false;
            }
            if (listBoxCommand.Items.Count > 0)
            {
                if (Filename != "")
                {
                    this.menuItem3.Enabled = true;
                    menuItem10.Enabled = true;
                }

                this.menuItem4.Enabled = true;
            }
            else
            {
                this.menuItem3.Enabled = false;
                this.menuItem4.Enabled = false;
            }
        }
        /// <summary>
        /// Shows an open dialog and, on OK, reads the file's statements into the list through
        /// ReadSqlToList. IsClearList true replaces the list and makes the file the list's clean
        /// Filename. False appends the statements and marks the list edited. Returns true, with the
        /// path in ReadFile, only when a file was chosen.
        /// </summary>
        private bool AddCommand2ListBox(bool IsClearList, out string ReadFile)
        {
            bool Rtn = false;
            ReadFile = "";
            try
            {
                OpenFileDialog Openfile1 = new System.Windows.Forms.OpenFileDialog();
                Openfile1.DefaultExt = "sql";
                Openfile1.Filter = "SQLﾌｧｲﾙ|*.sql|全てのﾌｧｲﾙ|*.*";
                if (Openfile1.ShowDialog() == DialogResult.OK)
                {
                    if (IsClearList)
                    {
                        this.listBoxCommand.Items.Clear();
                        this.MarkList.Clear();
                    }
                    string tmpFilename = Openfile1.FileName;
                    // ReadSqlToList takes the path by ref, so a local copy is passed.
                    ReadSqlToList(ref tmpFilename);
                    if (IsClearList)
                    {
                        this.Filename = Openfile1.FileName;
                        HasBeeEdited = false;
                    }
                    else
                    {
                        HasBeeEdited = true;
                    }
                    ReadFile = Openfile1.FileName;
                    Rtn = true;
                }
            }
            catch (IOException exIO)
            {
                MessageBox.Show(this, exIO.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (ArgumentNullException exargu)
            {
                MessageBox.Show(this, exargu.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return Rtn;
        }


        /// <summary>
        /// Appends a file's statements. If the list had no file yet, that file becomes the list's
        /// file, though AddCommand2ListBox has already marked the list edited.
        /// </summary>
        private void menuItem10_Click(object sender, System.EventArgs e)
        {
            string strReadFilename = "";
            if (AddCommand2ListBox(false, out strReadFilename))
            {
                if (Filename == "")
                {
                    this.Filename = strReadFilename;
                    SqlFileName.Text = strReadFilename;
                }
            }
        }

        private void SQLGeneration_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keeps controls in step with the selection. Delete, edit, copy and move need a selected
        /// row, and external editing needs at least one row.
        /// </summary>
        private void listBoxCommand_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (this.listBoxCommand.SelectedIndices.Count > 0)
            {
                button2.Enabled = true;
                buttonEdit.Enabled = true;
                this.menuItemListCopy.Enabled = true;
                this.buttonListitemDown.Enabled = true;
                this.buttonListItemUp.Enabled = true;
                labelCommandState.Text = "実行状態：実行待ち";
            }
            else
            {
                button2.Enabled = false;
                buttonEdit.Enabled = false;
                this.menuItemListCopy.Enabled = false;
                this.buttonListitemDown.Enabled = false;
                this.buttonListItemUp.Enabled = false;
                labelCommandState.Text = "";
            }
            if (this.listBoxCommand.Items.Count > 0)
            {
                menuItemEditByEditor.Enabled = true;
            }
            else
            {
                menuItemEditByEditor.Enabled = false;
            }
        }

        /// <summary>
        /// Ctrl+A selects all the text in the editor.
        /// </summary>
        private void CommandContent_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                CommandContent.SelectAll();
            }
        }

        private void menuItem13_Click(object sender, System.EventArgs e)
        {
            CommandContent.Clear();
        }

        private void menuItem12_Click(object sender, System.EventArgs e)
        {
            Clipboard.SetDataObject(CommandContent.Text);
        }

        private void checkBoxColumnSort_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxColumnSort.Checked)
            {
                comboBoxDataList.Sorted = true;
            }
            else
            {
                comboBoxDataList.Sorted = false;
            }
        }

        /// <summary>
        /// Appends each line of each dropped file as its own row with its own mark entry. Unlike
        /// ReadSqlToList, lines are not rejoined by ';'.
        /// </summary>
        private void listBoxCommand_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            int cnt = ((string[])e.Data.GetData(DataFormats.FileDrop)).GetLength(0);
            if (cnt > 0)
            {
                bool HadRows = listBoxCommand.Items.Count > 0;
                string[] SQLFilenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < cnt; i++)
                {
                    // Dropped files are read as Shift-JIS, the same encoding the save methods
                    // write.
                    StreamReader stm = new StreamReader(SQLFilenames[i], Encoding.GetEncoding("Shift-JIS"));
                    while (true)
                    {
                        string strText = stm.ReadLine();
                        if (strText == null)
                        {
                            break;
                        }

                        int iIndex = listBoxCommand.Items.Add(strText);
                        this.SetHorizontalExtentSize(iIndex);
                        this.MarkList.Add(false);
                    }
                    stm.Close();
                }
                if (Filename == "")
                {
                    Filename = SQLFilenames[0];
                    SqlFileName.Text = Filename;
                    // Rows that were in the list before the drop are not in that file.
                    this.HasBeeEdited = HadRows;
                }
                else
                {
                    this.HasBeeEdited = true;
                }
            }
        }

        /// <summary>
        /// Accepts only file drops, and other data shows the no-drop cursor.
        /// </summary>
        private void listBoxCommand_DragDropEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Copies the selected rows in index order, each followed by a newline.
        /// </summary>
        private void menuItemListCopy_Click(object sender, System.EventArgs e)
        {
            int iCount = this.listBoxCommand.SelectedIndices.Count;
            if (iCount > 0)
            {
                string copyStr = "";
                for (int i = 0; i < iCount; i++)
                {
                    copyStr += (listBoxCommand.Items[listBoxCommand.SelectedIndices[i]].ToString() + "\n");
                }
                Clipboard.SetDataObject(copyStr);
            }
        }

        /// <summary>
        /// The list is hidden during the loop so it is not repainted after every SetSelected call.
        /// </summary>
        private void menuItemListAllSel_Click(object sender, System.EventArgs e)
        {
            int iCount = this.listBoxCommand.Items.Count;
            this.listBoxCommand.Hide();
            for (int i = 0; i < iCount; i++)
            {
                listBoxCommand.SetSelected(i, true);
            }
            listBoxCommand.Show();
        }

        /// <summary>
        /// Without Ctrl: Delete removes the selected rows, F6 jumps to the previous mark, and F7
        /// jumps to the next. The keys it acts on are marked handled, or Mono's ListBox
        /// also searches the rows for the key code read as a letter.
        /// </summary>
        private void listBoxCommand_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                    case Keys.Insert:
                        //ctrl+C
                        if (menuItemListCopy.Enabled)
                        {
                            menuItemListCopy_Click(sender, e);
                        }
                        e.Handled = true;
                        break;
                    case Keys.A://ctrl+A
                        menuItemListAllSel_Click(sender, e);
                        e.Handled = true;
                        break;
                }
            }
            else
            {
                switch (e.KeyValue)
                {
                    case (int)Keys.Delete:
                        button2_Click(sender, e);
                        e.Handled = true;
                        break;
                    case (int)Keys.F6:
                        Jump2Front_Click(sender, e);
                        e.Handled = true;
                        break;
                    case (int)Keys.F7:
                        menuItem19_Click_1(sender, e);
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens or checks the session without running SQL, and the result is not used.
        /// </summary>
        private void menuItemConnectServer_Click(object sender, System.EventArgs e)
        {
            ConnectSession();
        }

        /// <summary>
        /// Ends the session. With pending DML the user picks Commit (Yes) or Rollback (No), with no
        /// Cancel, and then the connection closes.
        /// </summary>
        private void menuItemCutConection_Click(object sender, System.EventArgs e)
        {
            //切断処理
            if (this.Isconnecting == true)
            {
                if (this.NeedCommitFlag)
                {
                    DialogResult dlgrst = MessageBox.Show(this, "DB変更しましたが、Commitしますか", "メッセージ", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation);
                    if (dlgrst == DialogResult.Yes)
                    {
                        cmdPerson.Transaction.Commit();
                    }
                    else
                    {
                        cmdPerson.Transaction.Rollback();
                    }
                }
                this.cnOra.Close();
                this.Isconnecting = false;
            }
        }

        /// <summary>
        /// Saves the list to $SQLGenerationTemp.sql in the start directory and records its write
        /// time. It then starts the editor on that file and a 1-second timer. TimeOut waits for the
        /// editor to exit and offers to reload the file if it changed. Only one edit runs at a
        /// time, and an empty list does nothing.
        /// </summary>
        private void menuItemClickEditByEditor(object sender, System.EventArgs e)
        {
            if (this.EditingFlag)
            {
                MessageBox.Show(this, "既に編集中です", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (EditorEXE == "")
            {
                EditorEXE = "NOTEPAD.EXE";
            }
            try
            {
                FileInfo EXEfileinfor = new System.IO.FileInfo(EditorEXE);
                // A bare name such as the default is left to Process.Start, which looks for it on
                // the search path.
                if (EXEfileinfor.Exists || Path.GetFileName(EditorEXE) == EditorEXE)
                {
                    if (listBoxCommand.Items.Count > 0)
                    {
                        string tmpFileName = Filename;
                        bool tmpHasBeeEdited = HasBeeEdited;
                        // Same Filename swap as on close, so the user's file name and edit state
                        // are not changed by the temp save.
                        Filename = StartDir + "\\$SQLGenerationTemp.sql";
                        menuItem3_Click(sender, e);
                        Filename = tmpFileName;
                        HasBeeEdited = tmpHasBeeEdited;
                        EXEfileinfor = new System.IO.FileInfo(StartDir + "\\$SQLGenerationTemp.sql");
                        if (EXEfileinfor.Exists)
                        {
                            // The write time just after the save is the baseline, and any save by
                            // the editor changes it.
                            EditingFilelastWritetime = EXEfileinfor.LastWriteTime;
                        }
                        newProcess = new Process();
                        newProcess.StartInfo.FileName = EditorEXE;
                        newProcess.StartInfo.Arguments = Path.Combine(StartDir, "$SQLGenerationTemp.sql");
                        newProcess.StartInfo.UseShellExecute = true;
                        newProcess.StartInfo.CreateNoWindow = true;
                        newProcess.Start();
                        // Polls every 1000 ms. TimeOut stops the timer once the editor has exited.
                        timer1.Interval = 1000;
                        timer1.Start();
                        EditingFlag = true;
                        EditingFileName = StartDir + "\\$SQLGenerationTemp.sql";
                    }
                }
            }
            catch (ArgumentNullException Argumentexp)
            {
                MessageBox.Show(this, Argumentexp.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (UnauthorizedAccessException exUnaccess)
            {
                MessageBox.Show(this, exUnaccess.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (PathTooLongException exPath)
            {
                MessageBox.Show(this, exPath.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (NotSupportedException exPathname)
            {
                MessageBox.Show(this, exPathname.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (ArgumentException Argumentexp)
            {
                MessageBox.Show(this, Argumentexp.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (System.ComponentModel.Win32Exception Win32exp)
            {
                MessageBox.Show(this, Win32exp.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (ObjectDisposedException ObjDiposeexp)
            {
                MessageBox.Show(this, ObjDiposeexp.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (InvalidOperationException ObjOptionalexp)
            {
                MessageBox.Show(this, ObjOptionalexp.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Only .exe files can be picked. SaveSetting stores the path as EditorName on close.
        /// </summary>
        private void menuItemSetEditor_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog Openfile1 = new System.Windows.Forms.OpenFileDialog();
            Openfile1.DefaultExt = "exe";
            Openfile1.Filter = "Editorﾌｧｲﾙ|*.exe";
            if (Openfile1.ShowDialog() == DialogResult.OK)
            {
                EditorEXE = Openfile1.FileName;
            }
        }
        /// <summary>
        /// Reads a SQL file and adds one row per statement. Lines are trimmed, blank lines are
        /// skipped, and the rest are collected until a line ends in ';'. Example: "select *" then
        /// "from t;" give the row " select * from t;". Text after the last ';' is not added. On an
        /// IO error the message is shown and rows already read stay.
        /// </summary>
        private void ReadSqlToList(ref string EditingFileName)
        {
            try
            {
                StreamReader stm = new StreamReader(EditingFileName, Encoding.GetEncoding("Shift-JIS"));

                string logwrd = "";
                while (true)
                {
                    string strText = stm.ReadLine();
                    if (strText == null)
                    {
                        break;
                    }
                    strText = strText.Trim();
                    if (strText.Length > 0)
                    {
                        // Each piece gets a leading space, so rows from this reader start with "
                        // ".
                        logwrd = logwrd + " " + strText;
                        if (strText.EndsWith(";"))
                        {
                            int iIndex = listBoxCommand.Items.Add(logwrd);
                            SetHorizontalExtentSize(iIndex);
                            this.MarkList.Add(false);
                            logwrd = "";
                        }
                    }
                }
                stm.Close();
            }
            catch (IOException exIO)
            {
                MessageBox.Show(this, exIO.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (ArgumentNullException exargu)
            {
                MessageBox.Show(this, exargu.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Timer tick during an external edit. Once the editor process has exited, it stops
        /// polling. If the temp file's write time differs from the baseline, it asks whether to
        /// reload.
        /// </summary>
        private void TimeOut(object sender, System.EventArgs e)
        {
            if (this.EditingFlag)
            {
                if (this.newProcess.HasExited)
                {
                    // Stopping the timer first keeps later ticks from reaching this check while
                    // the reload prompt is open.
                    this.timer1.Stop();
                    this.EditingFlag = false;
                    if (this.EditingFileName.Equals(StartDir + "\\$SQLGenerationTemp.sql"))
                    {
                        try
                        {
                            FileInfo fileinfor = new System.IO.FileInfo(EditingFileName);
                            if (fileinfor.Exists)
                            {
                                if (!fileinfor.LastWriteTime.Equals(this.EditingFilelastWritetime))
                                {
                                    string msgstr = "SQL一覧が外部Editorで更新しました。再Loadしますか";
                                    if (MessageBox.Show(this, msgstr, "メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        listBoxCommand.Hide();
                                        // A reload replaces both the rows and the marks. The list
                                        // is marked edited because the change is not in Filename.
                                        listBoxCommand.Items.Clear();
                                        this.MarkList.Clear();
                                        ReadSqlToList(ref EditingFileName);
                                        HasBeeEdited = true;
                                        listBoxCommand.Show();
                                    }
                                }
                            }
                        }
                        catch (ArgumentNullException exargu)
                        {
                            MessageBox.Show(this, exargu.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (UnauthorizedAccessException exauth)
                        {
                            MessageBox.Show(this, exauth.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (PathTooLongException exPath)
                        {
                            MessageBox.Show(this, exPath.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (NotSupportedException exPathname)
                        {
                            MessageBox.Show(this, exPathname.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
            }
        }

        private void menuItemAutoSave_Click(object sender, System.EventArgs e)
        {
            menuItemAutoSave.Checked = !menuItemAutoSave.Checked;
        }

        private void menuItemAutoRead_Click(object sender, System.EventArgs e)
        {
            menuItemAutoRead.Checked = !menuItemAutoRead.Checked;
        }

        /// <summary>
        /// Reads an XML file into the existing getDatads, adds each table whose name is not yet in
        /// the history, and shows the first table. Tables are added as DataTable objects, whose
        /// ToString gives the table name.
        /// </summary>
        private void menuItemRaedXML2Gdir_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog Openfile1 = new System.Windows.Forms.OpenFileDialog();
            Openfile1.DefaultExt = "xml";
            Openfile1.Filter = "XMLﾌｧｲﾙ|*.xml";
            if (Openfile1.ShowDialog() == DialogResult.OK)
            {
                int iCnt = 0;
                this.getDatads.ReadXml(Openfile1.FileName, System.Data.XmlReadMode.Auto);
                foreach (System.Data.DataTable ReadTable in getDatads.Tables)
                {
                    // Checks by name, so tables already in the history, including SELECT results,
                    // are not listed twice.
                    if (comboBoxProcessed.FindStringExact(ReadTable.ToString()) == -1)
                    {
                        this.comboBoxProcessed.Items.Add(ReadTable);
                    }
                    if (iCnt == 0)
                    {
                        this.dataGrid1.DataSource = ReadTable;
                        this.dataGrid1.CaptionText = ReadTable.TableName;
                        this.comboBoxProcessed.Text = ReadTable.TableName;
                    }
                    iCnt++;
                }
            }
        }

        /// <summary>
        /// Writes all stored results as XML data without a schema. menuItemRaedXML2Gdir_Click reads
        /// such a file back with XmlReadMode.Auto, which infers the tables.
        /// </summary>
        private void menuItemWrite2XML_Click(object sender, System.EventArgs e)
        {
            if (comboBoxProcessed.Items.Count > 0)
            {
                SaveFileDialog Savefile1 = new System.Windows.Forms.SaveFileDialog();
                Savefile1.DefaultExt = "xml";
                Savefile1.Filter = "XMLﾌｧｲﾙ|*.xml";
                if (Savefile1.ShowDialog() == DialogResult.OK)
                {
                    this.getDatads.WriteXml(Savefile1.FileName, XmlWriteMode.IgnoreSchema);
                }
            }
            else
            {
                MessageBox.Show(this, "DataSetに何もありません", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Moves the one selected row up one place and swaps its mark with the row above, so the
        /// mark stays with its text. It needs exactly one selected row, and row 0 stays where it
        /// is.
        /// </summary>
        private void buttonListItemUp_Click(object sender, System.EventArgs e)
        {
            int iSelCnt = listBoxCommand.SelectedItems.Count;
            if (iSelCnt != 1)
            {
                MessageBox.Show(this, "移動したいSQL文１つを選択して下さい", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            ListBox.SelectedIndexCollection SelectedIndexes = this.listBoxCommand.SelectedIndices;
            int iSelIndex = SelectedIndexes[0];
            if (iSelIndex > 0)
            {
                string TmpAddingContent = listBoxCommand.Items[iSelIndex].ToString();
                // Example: row 3 is removed and inserted at 2, and the old row 2 shifts to 3.
                this.listBoxCommand.Items.RemoveAt(iSelIndex);
                this.listBoxCommand.Items.Insert(iSelIndex - 1, TmpAddingContent);
                listBoxCommand.Focus();
                listBoxCommand.SelectedIndex = iSelIndex - 1;
                bool bMark = (bool)MarkList[iSelIndex];
                MarkList[iSelIndex] = MarkList[iSelIndex - 1];
                MarkList[iSelIndex - 1] = bMark;
                HasBeeEdited = true;
            }
        }

        /// <summary>
        /// Moves the one selected row down one place and swaps its mark with the row below.
        /// </summary>
        private void buttonListitemDown_Click(object sender, System.EventArgs e)
        {
            int iSelCnt = listBoxCommand.SelectedItems.Count;
            if (iSelCnt != 1)
            {
                MessageBox.Show(this, "移動したいSQL文１つを選択して下さい", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            ListBox.SelectedIndexCollection SelectedIndexes = this.listBoxCommand.SelectedIndices;
            int iSelIndex = SelectedIndexes[0];
            if (iSelIndex + 1 < listBoxCommand.Items.Count)
            {
                string TmpAddingContent = listBoxCommand.Items[iSelIndex].ToString();
                // Inserts the copy before removing the original. Example: row 2 is copied to index
                // 4, below old row 3, and removing row 2 then leaves the copy at 3.
                this.listBoxCommand.Items.Insert(iSelIndex + 2, TmpAddingContent);
                this.listBoxCommand.Items.RemoveAt(iSelIndex);
                listBoxCommand.Focus();
                listBoxCommand.SelectedIndex = iSelIndex + 1;
                bool bMark = (bool)MarkList[iSelIndex];
                MarkList[iSelIndex] = MarkList[iSelIndex + 1];
                MarkList[iSelIndex + 1] = bMark;
                HasBeeEdited = true;
            }
        }

        private void menuItemRecoverCursor_Click(object sender, System.EventArgs e)
        {
            menuItemRecoverCursor.Checked = !menuItemRecoverCursor.Checked;
        }

        /// <summary>
        /// Opens SQLGeneration.chm from the startup directory.
        /// </summary>
        private void menuItemHelp_Click(object sender, System.EventArgs e)
        {
            string HelpFileFullname = Application.StartupPath + "\\SQLGeneration.chm";
            Help.ShowHelp(this, HelpFileFullname);
        }

        private void DataBasename_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref DataBasename);
        }

        private void UserName_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref UserName);
        }

        /// <summary>
        /// Picking a history entry in any of the three login combos fills the other fields from the
        /// same index of the parallel lists. Mono raises the event with index -1 when the picked
        /// entry is removed, and then nothing is filled.
        /// </summary>
        private void DataBasename_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (DataBasename.SelectedIndex >= 0)
            {
                UserName.Text = (string)UserName.Items[DataBasename.SelectedIndex];
                PasswardName.Text = (string)PassWordHis[DataBasename.SelectedIndex];
                this.m_ServerIP.Text = (string)m_ServerIP.Items[DataBasename.SelectedIndex];
            }
        }

        private void UserName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (UserName.SelectedIndex >= 0)
            {
                DataBasename.Text = (string)DataBasename.Items[UserName.SelectedIndex];
                PasswardName.Text = (string)PassWordHis[UserName.SelectedIndex];
                this.m_ServerIP.Text = (string)m_ServerIP.Items[UserName.SelectedIndex];
            }
        }

        private void m_ServerIP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_ServerIP.SelectedIndex >= 0)
            {
                DataBasename.Text = (string)DataBasename.Items[this.m_ServerIP.SelectedIndex];
                PasswardName.Text = (string)PassWordHis[m_ServerIP.SelectedIndex];
                UserName.Text = (string)UserName.Items[m_ServerIP.SelectedIndex];
            }
        }

        /// <summary>
        /// Toggles whether login history is saved. When the flag is 0, SaveSetting writes only the
        /// flag and leaves earlier stored history in place.
        /// </summary>
        private void menuItem16_Click(object sender, System.EventArgs e)
        {
            if (menuItem16.Checked)
            {
                LoginInforSave = 0;
                menuItem16.Checked = false;
            }
            else
            {
                LoginInforSave = 1;
                menuItem16.Checked = true;
            }
        }

        /// <summary>
        /// Removes the first history entry whose user and database both equal the fields, from all
        /// four lists, and clears those fields. Passwords are not compared.
        /// </summary>
        private void menuItem17_Click(object sender, System.EventArgs e)
        {
            int cnt1 = UserName.Items.Count;
            for (int cnt = 0; cnt < cnt1; cnt++)
            {
                if ((UserName.Items[cnt].ToString() == UserName.Text) &&
                    (DataBasename.Items[cnt].ToString() == DataBasename.Text))
                {
                    UserName.Items.RemoveAt(cnt);
                    UserName.Text = "";
                    DataBasename.Items.RemoveAt(cnt);
                    DataBasename.Text = "";
                    PassWordHis.RemoveAt(cnt);
                    PasswardName.Text = "";
                    // Removes the server entry only when the server list reaches that index.
                    if (cnt < m_ServerIP.Items.Count)
                    {
                        m_ServerIP.Items.RemoveAt(cnt);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Clears the history lists and deletes the stored history values. Values that are not
        /// stored are skipped.
        /// </summary>
        private void menuItem18_Click(object sender, System.EventArgs e)
        {
            UserName.Items.Clear();
            DataBasename.Items.Clear();
            PassWordHis.Clear();
            m_ServerIP.Items.Clear();
            RegistryKey registryKey1 = Registry.LocalMachine.OpenSubKey("Software", true);
            RegistryKey registryKey2 = registryKey1.CreateSubKey("SQLGenerationPostGres");
            RegistryKey registryKey3 = registryKey2.CreateSubKey("LoginData");
            if (registryKey3 != null)
            {
                registryKey3.DeleteValue("DataBaseNameNum", false);
                // Deletes as many numbered entries as ReadSetting loaded, then sets the count to
                // zero, so a second clear deletes only the fixed values.
                for (int i = 0; i < DBNameNumAtReg; i++)
                {
                    string KeyName = "DataBasename" + i.ToString();
                    registryKey3.DeleteValue(KeyName, false);
                    KeyName = "UserID" + i.ToString();
                    registryKey3.DeleteValue(KeyName, false);
                    KeyName = "PassWard" + i.ToString();
                    registryKey3.DeleteValue(KeyName, false);
                    KeyName = "ServerIP" + i.ToString();
                    registryKey3.DeleteValue(KeyName, false);
                }
                registryKey3.DeleteValue("CurrentDataBasename", false);
                registryKey3.DeleteValue("CurrentUserID", false);
                registryKey3.DeleteValue("CurrentPassWard", false);
                registryKey3.DeleteValue("CurrentServerIP", false);
                this.DBNameNumAtReg = 0;
            }
            registryKey3.Close();
            registryKey2.Close();
            registryKey1.Close();
        }

        /// <summary>
        /// Marks every selected row, and Invalidate repaints the list so DrawItem draws them red.
        /// </summary>
        private void menuItem19_Click(object sender, System.EventArgs e)
        {
            int iSelCnt = listBoxCommand.SelectedIndices.Count;
            for (int i = 0; i < iSelCnt; i++)
            {
                MarkList[listBoxCommand.SelectedIndices[i]] = true;
            }
            listBoxCommand.Invalidate();
        }

        /// <summary>
        /// Unmarks every selected row and repaints.
        /// </summary>
        private void UnMarkCurrentLine_Click(object sender, System.EventArgs e)
        {
            int iSelCnt = listBoxCommand.SelectedIndices.Count;
            for (int i = 0; i < iSelCnt; i++)
            {
                MarkList[listBoxCommand.SelectedIndices[i]] = false;
            }
            listBoxCommand.Invalidate();
        }

        /// <summary>
        /// Resets every mark and keeps one entry per row.
        /// </summary>
        private void ClearAllMark_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < MarkList.Count; i++)
            {
                MarkList[i] = false;
            }
            listBoxCommand.Invalidate();
        }
        /// <summary>
        /// Clear Mark is enabled whenever the list has rows, because MarkList holds one entry per
        /// row, marked or not.
        /// </summary>
        private void contextMenuListCopy_Popup(object sender, System.EventArgs e)
        {
            if (this.MarkList.Count > 0)
            {
                ClearAllMark.Enabled = true;
            }
            else
            {
                ClearAllMark.Enabled = false;
            }
            if (this.listBoxCommand.SelectedIndices.Count > 0)
            {
                MarkCurentLine.Enabled = true;
                UnMarkCurrentLine.Enabled = true;
            }
            else
            {
                MarkCurentLine.Enabled = false;
                UnMarkCurrentLine.Enabled = false;
            }
        }

        /// <summary>
        /// Owner-draw for the statement list. Marked rows are drawn red even when selected,
        /// selected rows in highlight text, and the rest in black. Index -1 means an empty list and
        /// draws only the background. Mono paints inside Items.Add, before the row's mark is
        /// added, so a row that MarkList does not hold yet is drawn unmarked.
        /// </summary>
        private void listBoxCommand_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // 項目を背景色で描画します。  
            e.DrawBackground();
            // 選択色の取得  
            Brush myBrush = Brushes.Black;
            if (e.Index >= 0)
            {
                if (e.Index < MarkList.Count && (bool)MarkList[e.Index])
                {
                    myBrush = Brushes.Red;
                }
                else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    myBrush = SystemBrushes.HighlightText;
                }
                // Draw the text of the list item -- passed as e.Index  
                e.Graphics.DrawString(listBoxCommand.Items[e.Index].ToString(), e.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
                // Draw the focus rectangle around the selected item.  
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Jumps to the next marked row after the first selected one and makes it the only
        /// selection. With nothing selected, SelectedIndex is -1 and the search starts at row 0.
        /// With no marked row below, the selection stays as it is.
        /// </summary>
        private void menuItem19_Click_1(object sender, System.EventArgs e)
        {
            for (int i = listBoxCommand.SelectedIndex + 1; i < MarkList.Count; i++)
            {
                if ((bool)MarkList[i])
                {
                    listBoxCommand.ClearSelected();
                    listBoxCommand.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Searches upward from the row above the first selected one. With nothing selected the
        /// loop starts at -2 and does nothing.
        /// </summary>
        private void Jump2Front_Click(object sender, System.EventArgs e)
        {
            for (int i = listBoxCommand.SelectedIndex - 1; i >= 0; i--)
            {
                if ((bool)MarkList[i])
                {
                    listBoxCommand.ClearSelected();
                    listBoxCommand.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// Any key other than Enter or Escape opens the drop-down while typing. Cursor.Show makes
        /// the mouse pointer visible again after the list opens.
        /// </summary>
        private void TableNameList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
            {
                TableNameList.DroppedDown = true;
                Cursor.Show();
            }
            else
            {
                // Enter or Escape runs the column lookup again for the typed table name.
                TableNameList_SelectedIndexChanged(sender, e);
            }
        }

        private void comboBoxDataList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
            {
                comboBoxDataList.DroppedDown = true;
                Cursor.Show();
            }
        }

        private void comboBoxKeyWord_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
            {
                comboBoxKeyWord.DroppedDown = true;
                Cursor.Show();
            }
        }

        private void comboBoxFunction_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Unlike the other combos, Escape also opens the function list.
            if (e.KeyCode != Keys.Return)
            {
                comboBoxFunction.DroppedDown = true;
                Cursor.Show();
            }
        }

        private void comboBoxCommandList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
            {
                comboBoxCommandList.DroppedDown = true;
                Cursor.Show();
            }
        }

        private void DataBasename_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
            {
                DataBasename.DroppedDown = true;
                Cursor.Show();
            }
        }

        private void UserName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
            {
                UserName.DroppedDown = true;
                Cursor.Show();
            }
        }

        /// <summary>
        /// The grid menu's Copy item is enabled only when result history exists.
        /// </summary>
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            if (comboBoxProcessed.Items.Count > 0)
            {
                menuItem8.Enabled = true;
            }
            else
            {
                menuItem8.Enabled = false;
            }
        }

        /// <summary>
        /// Runs SqlCommand and copies each row's DATA_TYPE column into DataType in row order.
        /// Returns true when at least one row came back. DataType must have room for every returned
        /// row.
        /// </summary>
        bool GetTypeSql(ref string SqlCommand, ref string[] DataType)
        {
            bool bRtn = false;
            this.Cursor = Cursors.WaitCursor;
            cmdPerson.CommandText = SqlCommand;

            daPerson.SelectCommand = cmdPerson;
            try
            {
                if (!ConnectSession())
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(this, NOCONECTIN, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return bRtn;
                }

                DataSet MyDataSet = new DataSet();
                daPerson.Fill(MyDataSet, "DATA_TYPE");
                int rCnt = 0;
                foreach (DataRow dataRow in MyDataSet.Tables["DATA_TYPE"].Rows)
                {
                    DataType[rCnt] = dataRow["DATA_TYPE"].ToString();
                    rCnt++;
                }
                this.Isconnecting = true;
                if (rCnt > 0)
                {
                    bRtn = true;
                }
            }
            catch (OdbcException odbcEx)
            {
                MessageBox.Show(this, odbcEx.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (InvalidOperationException ivlEx)
            {
                MessageBox.Show(this, ivlEx.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            this.Cursor = Cursors.Default;
            return bRtn;
        }
        private void XmlImportMenu_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Maps a type name to eDATATYPE by a case-insensitive prefix test. It tries the names in
        /// array order, stops at the first hit, and casts the array index to the enum. Example:
        /// "varchar2(20)" gives eVARCHAR2, and "INTEGER" matches nothing and gives eOTHER.
        /// </summary>
        private eDATATYPE GetDataType(string sDatatype)
        {
            eDATATYPE eType = eDATATYPE.eOTHER;
            string[] strType = { "CHAR", "VARCHAR2", "NUMBER", "LONG", "DATE","RAW"
            , "LONG RAW","NCHAR","NVARCHAR2","BLOB","CLOB","NCLOB","BFILE","ROWID"
            ,"TIMESTAMP","TIMESTAMP WITH TIME ZONE" ,"TIMESTAMP WITH LOCAL TIME ZONE"
            ,"INTERVAL YEAR","INTERVAL DAY"};
            for (int i = 0; i < strType.GetLength(0); i++)
            {
                if (sDatatype.Length >= strType[i].Length && sDatatype.Substring(0, strType[i].Length).ToUpper() == strType[i])
                {
                    eType = (eDATATYPE)i;
                    break;
                }
            }
            return eType;
        }

        /// <summary>
        /// Loads the chosen schema's tables from pg_tables and views from pg_views into
        /// TableNameList, tables first. The list is sorted, so both sets merge alphabetically. It
        /// uses the shared connection without calling ConnectSession, so the session must already
        /// be open.
        /// </summary>
        private void SchemaSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Single quotes in the schema name are doubled so the name stays inside the string
            // literal.
            cmdPerson.CommandText = "Select distinct tablename AS Dic_Table_Name from pg_tables WHERE schemaname='" + this.m_SchemaComboBox.Text.Replace("'", "''") + "'";
            daPerson.SelectCommand = cmdPerson;
            DataSet MyDataSet = new DataSet();
            daPerson.Fill(MyDataSet, "DIC_NAME");
            cmdPerson.CommandText = "Select distinct viewname  AS Dic_Table_Name from pg_views WHERE schemaname='" + this.m_SchemaComboBox.Text.Replace("'", "''") + "'";
            daPerson.SelectCommand = cmdPerson;
            // Filling a second named table in the same DataSet keeps the two results apart.
            daPerson.Fill(MyDataSet, "DIC_VIEW_NAME");
            this.TableNameList.Items.Clear();
            this.TableNameList.Text = "";
            string[] strDicTableName = { "DIC_NAME", "DIC_VIEW_NAME" };
            string DicTableName;
            int i;
            for (i = 0; i < strDicTableName.Length; i++)
            {
                foreach (DataRow dataRow in MyDataSet.Tables[strDicTableName[i]].Rows)
                {
                    DicTableName = dataRow["Dic_Table_Name"].ToString();
                    this.TableNameList.Items.Add(DicTableName);
                }
            }
        }

        private void m_SchemaComboBox_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref m_SchemaComboBox);
        }

        private void m_ServerIP_DropDown(object sender, System.EventArgs e)
        {
            CountDropDown(ref m_ServerIP);
        }
        //-----end of the form--------
    }
}
