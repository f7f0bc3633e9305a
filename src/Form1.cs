/*
 * Drives a FaxTalk automation library from a WinForms window. OnLaunch reads recipients and send
 * options from the form, queues them on the shared FaxTalkAPI object m_ft and sends. OnAttach and
 * OnPrintFromApp add attachments to that same object before the send. After each send, CleanUp
 * calls Done and nulls m_ft, and the next button click creates a fresh object. The remaining
 * handlers use separate FaxTalkLog, FaxTalkViewer and FaxTalkEvents objects to read log entries,
 * convert a logged fax to a file, and poll send/receive events for two minutes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FaxTalkAPILib;

namespace FaxTalkAPIClient
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds one pending fax job at a time. It is nulled after every send and re-created lazily
        /// by OnLaunch, OnAttach and OnPrintFromApp, so attachments added before a send belong to
        /// that send only.
        /// </summary>
        protected FaxTalkAPI m_ft;
        private Font printFont;
        /// <summary>
        /// Set by OnLaunch to the number of rows actually passed to AddRecipient; LoadIndexIDs uses
        /// it as the upper bound of entry indexes to read.
        /// </summary>
        private short m_nRecipients;

        public Form1()
        {
            InitializeComponent();
            // Created here so that OnLoad can enumerate cover sheets from m_ft.Configuration
            // before any button is pressed.
            m_ft = new FaxTalkAPI();
        }

        /// <summary>
        /// Applies the session options and initialises m_ft. It runs at send time, so chkWithUI is
        /// read as it stands when Send is clicked, not when the form loads.
        /// </summary>
        private void Init()
        {
            try
            {
                m_ft.UseTrial = false;
                m_ft.AlternateVersionBinding = true;
                m_ft.ShowSendScreen((short)(chkWithUI.Checked ? 1 : 0));
                m_ft.EnableDiagnostics = true;
                m_ft.Init();
            }
            catch (Exception ex)
            {
                // If setup throws, the error is shown and attaching is disabled for the rest of the
                // form's life, because nothing enables it again.
                btnAttach.Enabled = false;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ends the current job and resets the form's lists for the next fax. The next handler that
        /// needs m_ft creates a new one because the field is null.
        /// </summary>
        private void CleanUp()
        {
            if (m_ft != null)
            {
                m_ft.Done();
                m_ft = null;
            }
            lstFiles.Items.Clear();
            gridRecips.Rows.Clear();
        }

        /// <summary>
        /// Builds and sends one fax. Recipients come first, then the options, then Send. Only
        /// settings the user actually gave are passed, so FaxTalk's own defaults apply to the rest.
        /// </summary>
        private void OnLaunch(object sender, EventArgs e)
        {
            if (m_ft == null)
            {
                m_ft = new FaxTalkAPI();
            }
            if (m_ft == null)
            {
                MessageBox.Show("FaxTalk not Initialized");
                return;
            }            
            // Init is called on the same object that OnAttach may already have loaded with
            // attachment files, so those files are kept for this send.
            Init();
            // Reset before counting, so LoadIndexIDs reads only this send's recipients and not a
            // total carried over from an earlier one.
            m_nRecipients = 0;
            foreach (DataGridViewRow row in gridRecips.Rows)
            {
                try
                {
                    // The blank new-row line and any row with an empty Number cell have a null
                    // Value, so ToString throws. The catch then skips that row instead of aborting
                    // the send, and shows the error of a row that has a number.
                    string nr = row.Cells["Number"].Value.ToString();
                    if (nr.Length > 0)
                    {
                        m_ft.Number = nr;
                        if (row.Cells["Company"].Value != null) m_ft.Company = row.Cells["Company"].Value.ToString();
                        if (row.Cells["To"].Value != null) m_ft.To = row.Cells["To"].Value.ToString();
                        m_ft.AddRecipient();
                        m_nRecipients++;
                    }
                }
                catch (Exception ex)
                {
                    if (row.Cells["Number"].Value != null) MessageBox.Show(ex.Message);
                }
            }

            // The three-state checkboxes start Indeterminate in the designer, which here means the
            // option is not set at all. Checked passes 1 and Unchecked passes 0.
            if (chkSendCover.CheckState != CheckState.Indeterminate)
            {
                m_ft.SetUseCover((short)(chkSendCover.CheckState == CheckState.Checked ? 1 : 0));
            }
            if (cmboCoverSheet.Text.Length > 0)
            {
                m_ft.SetCoverPage(cmboCoverSheet.Text);
            }
            if (chkHold.CheckState != CheckState.Indeterminate)
            {
                m_ft.SetHold((short)(chkHold.CheckState == CheckState.Checked ? 1 : 0));
            }
            if (edtSubject.Text.Length > 0)
            {
                m_ft.SetSubject(edtSubject.Text);
            }
            if (edtMemo.Text.Length > 0)
            {
                m_ft.SetCoverText(edtMemo.Text);
            }
            // The checkbox shown by ShowCheckBox decides whether a date or time is sent. The
            // picker's display text is passed as is: the date in the Short format, and the time in
            // the custom HH:mm:ss format, e.g. "14:05:00".
            if (dtSchedule.Checked)
            {
                m_ft.SetDate(dtSchedule.Text);
            }
            if (tmSchedule.Checked)
            {
                m_ft.SetTime(tmSchedule.Text);
            }
            if (chkFine.CheckState != CheckState.Indeterminate)
            {
                m_ft.SetResolution((short)(chkFine.CheckState == CheckState.Checked ? 1 : 0));
            }

            // CheckBox.Checked is true for both Checked and Indeterminate, so monitoring is on in
            // the default Indeterminate state and off only when the box is cleared.
            m_ft.Send((short)(chkMonitorIndexIDs.Checked ? 1 : 0));
            if (chkMonitorIndexIDs.Checked) LoadIndexIDs();
            // LoadIndexIDs must run before this, because CleanUp ends the job and nulls the object
            // it reads entry IDs from.
            CleanUp();
        }

        /// <summary>
        /// Adds one user-chosen file to the pending job. If AddAttachmentFile throws, the error is
        /// swallowed and the file is not listed, so lstFiles shows only files the object accepted.
        /// </summary>
        private void OnAttach(object sender, EventArgs e)
        {
            if (m_ft == null)
            {
                m_ft = new FaxTalkAPI();
            }
            if (m_ft == null)
            {
                MessageBox.Show("FaxTalk not Initialized");
                return;
            }
            if (dlgSelectAttachment.ShowDialog() == DialogResult.OK)
            {
                btnAttach.Enabled = false;
                try
                {
                    m_ft.AddAttachmentFile(dlgSelectAttachment.FileName);
                    lstFiles.Items.Add(dlgSelectAttachment.FileName);
                }
                catch
                {
                }
                // Re-enabled on both the success and the failure path, because the empty catch
                // lets control reach this line either way.
                btnAttach.Enabled = true;
            }
        }

        /// <summary>
        /// Releases the current job when the window closes. Errors from Done are ignored so that
        /// they cannot stop the form from closing.
        /// </summary>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_ft != null) m_ft.Done();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Puts FaxTalk into print-to-attachment mode and prints one test page from this app to
        /// FaxTalk's printer. It waits until the capture finishes, then runs the normal send with
        /// the captured page attached.
        /// </summary>
        private void OnPrintFromApp(object sender, EventArgs e)
        {
            if (m_ft == null)
            {
                m_ft = new FaxTalkAPI();
            }
            if (m_ft == null)
            {
                MessageBox.Show("FaxTalk not Initialized");
                return;
            }
            // The printer name is read from FaxTalk's configuration, so PrintDocument sends its
            // output to the printer that PrintToAttachment is listening on.
            String sPrinterName = m_ft.Configuration.PrinterName;
            
            try
            {
                m_ft.PrintToAttachment();
                try
                {
                    this.printFont = new Font("Arial", 18);
                    printDocument1.PrinterSettings.PrinterName = sPrinterName;
                    // The page handler is attached only for this print and detached in the finally
                    // block. Without that, each click would add another subscription and the page
                    // would be drawn once per click so far.
                    this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
                    printDocument1.Print();
                }
                finally
                {
                    this.printDocument1.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
                    this.printFont.Dispose();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            while (m_ft.IsPrintingToAttachment()) System.Threading.Thread.Sleep(1000);
            OnLaunch(sender, e);
        }

        /// <summary>
        /// Draws a single line of text at the top-left corner of the margin area. With count at 0,
        /// yPos equals topMargin, and setting HasMorePages to false ends the job after one page.
        /// </summary>
        void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;

            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
            ev.Graphics.DrawString("Hello World", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Fills the cover-sheet list by asking for indexes 0, 1, 2 and so on until Item throws.
        /// With three sheets, indexes 0 to 2 are added and Item(3) ends the loop.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            /* Populate cover sheet combo box. FaxTalk enumerates cover sheets starting with 0. */
            short nCoverIndex = 0;
            try
            {
                while (true)
                {
                    cmboCoverSheet.Items.Add(m_ft.Configuration.CoverSheets.Item(nCoverIndex));
                    nCoverIndex++;
                }
            }
            catch
            {
                /* Either no cover sheets or no more */
            }
        }

        /// <summary>
        /// Fills comboIndexIDs with one entry ID per recipient of the last send, in index order.
        /// Any exception stops the loop and leaves the IDs read so far in the list.
        /// </summary>
        private void LoadIndexIDs()
        {
            short nIndex = 0;
            comboIndexIDs.Items.Clear();
            try
            {
                // Only the rows added as recipients have an index. With three filled rows and one
                // without a number, indexes 0 to 2 are read.
                while (nIndex < m_nRecipients)
                {
                    // Spins without sleeping until FaxTalk reports the entry ready, so the UI
                    // thread is busy for the whole wait.
                    while (!m_ft.IsEntryIDReady(nIndex)) { }
                    comboIndexIDs.Items.Add(m_ft.GetEntryID(nIndex++));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up the entry ID typed or picked in comboIndexIDs and reads its log fields into
        /// locals. Nothing is shown unless a call throws.
        /// </summary>
        private void OnGetEntryIDLogStatus(object sender, EventArgs e)
        {
            string sEntryString = comboIndexIDs.Text;
            if (sEntryString.Length > 0)
            {
                FaxTalkLog ftl = new FaxTalkLog();
                if (ftl == null)
                {
                    MessageBox.Show("FaxTalk Log not Initialized");
                    return;
                }
                try
                {
                    int nChange = 0;
                    bool bPossibleChange = ftl.GetFolderChangeCounter(6, "0", ref nChange);
                    string sEntry = ftl.GetRecordListFirst(6, "0");
                    String sTo = ftl.GetTo(sEntryString);
                    String sNumber = ftl.GetNumber(sEntryString);
                    String sSubject = ftl.GetSubject(sEntryString);
                    String sCompany = ftl.GetCompany(sEntryString);
                    short nIsHold = ftl.GetHold(sEntryString);
                    String sDate = ftl.GetDate(sEntryString);
                    String sTime = ftl.GetTime(sEntryString);
                    short nType = ftl.GetType(sEntryString);
                    short nStatus = ftl.GetStatus(sEntryString);
                    String sCSID = ftl.GetCSID(sEntryString);
                    String sPageCount = ftl.GetPageCount(sEntryString);
                    short nResolution = ftl.GetResolution(sEntryString);
                    Int64 nDuration = ftl.GetDuration(sEntryString);
                    short nUsedECM = ftl.GetUsedECM(sEntryString);
                    short nRetries = ftl.GetRetries(sEntryString);
                    Int64 nLastError = ftl.GetLastError();
                } 
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }            
                // Placed after the try/catch so that the log object is released whether or not a
                // getter failed.
                ftl.Done();                
                ftl = null;
            }
        }

        /// <summary>
        /// Walks every record of log folder 3 with a cursor. GetRecordListFirst starts the list,
        /// GetRecordListNext advances it, and an empty string ends it. Entries whose CID number is
        /// "113" are deleted.
        /// </summary>
        private void OnReadInboxEntries() /* not invoked but here as an example */
        {
            bool bDone = false;
            bool bFirst = true;
            string sEntry = null;

            FaxTalkLog ftl = new FaxTalkLog();
            if (ftl == null)
            {
                MessageBox.Show("FaxTalk Log not Initialized");
                return;
            }
            while (!bDone)
            {
                try
                {
                    sEntry = null;
                    int nChange = 0;
                    bool bPossibleChange = ftl.GetFolderChangeCounter(3, "0", ref nChange);
                    // The first call must open the list and later calls must advance it. Calling
                    // First again would restart at the first record and never reach the end.
                    if (bFirst)
                    {
                        sEntry = ftl.GetRecordListFirst(3, "0");
                        bFirst = false;
                    }
                    else
                    {
                        sEntry = ftl.GetRecordListNext();
                    }
                    if (sEntry == "") 
                        bDone = true;
                    else
                    {
                        String sTo = ftl.GetTo(sEntry);
                        String sNumber = ftl.GetNumber(sEntry);
                        String sSubject = ftl.GetSubject(sEntry);
                        String sCompany = ftl.GetCompany(sEntry);
                        short nIsHold = ftl.GetHold(sEntry);
                        String sDate = ftl.GetDate(sEntry);
                        String sTime = ftl.GetTime(sEntry);
                        short nType = ftl.GetType(sEntry);
                        short nStatus = ftl.GetStatus(sEntry);
                        String sCSID = ftl.GetCSID(sEntry);
                        String sPageCount = ftl.GetPageCount(sEntry);
                        short nResolution = ftl.GetResolution(sEntry);
                        Int64 nDuration = ftl.GetDuration(sEntry);
                        short nUsedECM = ftl.GetUsedECM(sEntry);
                        short nRetries = ftl.GetRetries(sEntry);
                        String sCIDNumber = ftl.GetCIDNumber(sEntry);
                        String sCIDMessage = ftl.GetCIDMessage(sEntry);
                        if (sCIDNumber == "113") ftl.DeleteMessage(sEntry, "1"); /* Delete message from CID 113 - not required but shows example */
                    }
                }
                catch (Exception ex) 
                {
                    Int64 nLastError = ftl.GetLastError();
                    MessageBox.Show(ex.Message);
                    // A failed list read ends the loop; an entry whose own reads fail is skipped.
                    if (sEntry == null) bDone = true;
                }
            }
            ftl.Done();
            ftl = null;
        }

        /// <summary>
        /// Walks log folder 3 the same way as OnReadInboxEntries and picks files from entries of
        /// type 2. The first one becomes sFilename and each later one overwrites sAttachmentName.
        /// For entries A, B and C, A is opened and only C is appended. The result is saved to the
        /// path in ConvertFilename.
        /// </summary>
        private void OnConvertFaxToPDFFile(object sender, EventArgs e)
        {
            bool bDone = false;
            bool bFirst = true;
            string sEntry = null;

            FaxTalkLog ftl = new FaxTalkLog();
            if (ftl == null)
            {
                MessageBox.Show("FaxTalk Log not Initialized");
                return;
            }
            string sFilename = "";
            string sAttachmentName = "";

            while (!bDone)
            {
                try
                {
                    sEntry = null;
                    if (bFirst)
                    {
                        sEntry = ftl.GetRecordListFirst(3, "0");
                        bFirst = false;
                    }
                    else
                    {
                        sEntry = ftl.GetRecordListNext();
                    }
                    if (sEntry == "")
                        bDone = true;
                    else
                    {
                        String sTo = ftl.GetTo(sEntry);
                        String sNumber = ftl.GetNumber(sEntry);
                        String sSubject = ftl.GetSubject(sEntry);
                        String sCompany = ftl.GetCompany(sEntry);
                        short nIsHold = ftl.GetHold(sEntry);
                        String sDate = ftl.GetDate(sEntry);
                        String sTime = ftl.GetTime(sEntry);
                        short nType = ftl.GetType(sEntry);
                        short nStatus = ftl.GetStatus(sEntry);
                        String sCSID = ftl.GetCSID(sEntry);
                        String sPageCount = ftl.GetPageCount(sEntry);
                        short nResolution = ftl.GetResolution(sEntry);
                        Int64 nDuration = ftl.GetDuration(sEntry);
                        short nUsedECM = ftl.GetUsedECM(sEntry);
                        short nRetries = ftl.GetRetries(sEntry);
                        String sCIDNumber = ftl.GetCIDNumber(sEntry);
                        String sCIDMessage = ftl.GetCIDMessage(sEntry);
                        if (nType == 2)
                        {
                            if (sFilename.Length == 0)
                                sFilename = ftl.GetFilename(sEntry);
                            else
                                sAttachmentName = ftl.GetFilename(sEntry);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Int64 nLastError = ftl.GetLastError();
                    MessageBox.Show(ex.Message);
                    // A failed list read ends the loop; an entry whose own reads fail is skipped.
                    if (sEntry == null) bDone = true;
                }
            }
            ftl.Done();
            ftl = null;

            // If no type-2 entry was found, nothing is converted and no message is shown.
            if (sFilename.Length != 0)
            {
                FaxTalkViewer ftv = new FaxTalkViewer();
                if (ftv == null)
                {
                    MessageBox.Show("FaxTalk Viewer not Initialized");
                    return;
                }
                try
                {
                    short nSaveFormats = 0;
                    short nAppendFormats = 0;
                    ftv.FormatCapabilities(ref nSaveFormats, ref nAppendFormats);

                    // Unlike the Checked property, this test shows the viewer only when the box is
                    // fully Checked, so the designer's Indeterminate default keeps it hidden.
                    ftv.ShowViewerScreen((short)(checkBoxViewerUI.CheckState == CheckState.Checked ? 1 : 0));
                    int nIndex = 0;
                    ftv.Init(nIndex);
                    ftv.OpenFile(sFilename, 3);
                    if (sAttachmentName.Length > 0) ftv.AttachFile(sAttachmentName, 3);
                    // The output path comes straight from the ConvertFilename text box.
                    ftv.SaveAs(ConvertFilename.Text, 0, 0);
                }
                catch (Exception ex)
                {
                    Int64 nLastError = ftv.GetLastError();
                    MessageBox.Show(ex.Message);
                }
                // Runs after both the success and the error path, so the viewer is always released
                // once it was created.
                ftv.Done();
                ftv = null;
            }
        }

        /// <summary>
        /// Subscribes to FaxTalk events and polls them on the UI thread for 120 seconds. An event
        /// ID of 0 means nothing is pending, and the loop sleeps a second. For each event, the raw
        /// entry is loaded into a fresh log object to read its fields. Event 8192 with reason 0
        /// also gets bit 1 set in that entry's flags.
        /// </summary>
        private void OnEvents(object sender, EventArgs e)
        {
            int nEventID = 0;
            int nReason = 0;
            string sEntry = null;

            FaxTalkLog ftl = null;
            FaxTalkEvents fte = null;

            fte = new FaxTalkEvents();
            if (fte == null)
            {
                MessageBox.Show("FaxTalk Event not Initialized");
                return;
            }
            try
            {
                fte.Init();
                int nEventCookie = 0;
                uint nEventMask = 0;
                fte.Open(nEventCookie, nEventMask, 0xE000u);
                System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Start();

                // Any exception inside the loop jumps to the outer catch and ends monitoring
                // before the 120 seconds are up.
                while (stopWatch.Elapsed < TimeSpan.FromSeconds(120))
                {
                    fte.GetEventRaw(ref nEventID, ref nReason, ref sEntry);
                    if (nEventID != 0)
                    {
                        // Kept in the outer variable rather than a local, so that if a getter
                        // throws before Done, the cleanup after the catch still releases it.
                        ftl = new FaxTalkLog();
                        if (ftl == null)
                        {
                            continue;
                        }
                        String sLogEntry = ftl.LoadEventRaw(sEntry);
                        String sTo = ftl.GetTo(sLogEntry);
                        String sNumber = ftl.GetNumber(sLogEntry);
                        String sSubject = ftl.GetSubject(sLogEntry);
                        String sCompany = ftl.GetCompany(sLogEntry);
                        short nIsHold = ftl.GetHold(sLogEntry);
                        String sDate = ftl.GetDate(sLogEntry);
                        String sTime = ftl.GetTime(sLogEntry);
                        ftl.Done();
                        ftl = null;

                        if (nEventID == 8192 && nReason == 0)
                        {
                            FaxTalkLog ftl2 = null;
                            try
                            {
                                ftl2 = new FaxTalkLog();
                                if (ftl2 != null)
                                {
                                    string sEntry2 = ftl2.GetRecordListFirst(3, "0");
                                    int nFlags = ftl2.GetFlags(sLogEntry);
                                    // ORing keeps the entry's other flag bits: flags of 4 become
                                    // 5, and flags that already have bit 1 set stay the same.
                                    ftl2.SetFlags(sLogEntry, nFlags | 1);
                                }
                            }
                            catch (Exception ex)
                            {
                                Int64 nLastError = fte.GetLastError();
                                MessageBox.Show(ex.Message);
                            }
                            if (ftl2 != null)
                            {
                                ftl2.Done();
                                ftl2 = null;
                            }
                        }

                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);  /* Not required - passing a sleep since no events pending */
                    }
                }
                stopWatch.Stop();
            }
            catch (Exception ex)
            {
                Int64 nLastError = fte.GetLastError();
                MessageBox.Show(ex.Message);
            }
            // Non-null only when an exception escaped between creating the log object and its own
            // Done call.
            if (ftl != null)
            {
                ftl.Done();
                ftl = null;
            }
            // Close and Done run after both the normal end of monitoring and the error path, in
            // that order.
            fte.Close();
            fte.Done();
            fte = null;
        }
    }
}
