using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace FaxTalkAPIClient.Tests
{
    /* Drives the real Form1 as Program.cs creates it: controls filled, handlers called, results read
       back from the host stand-in's store, a fresh one a test. */
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Form1's controls and handlers are private instance members, so Get and Run both look
        /// them up with these flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The GUID gives each test its own store, because xUnit builds a new class instance for
        /// every test.
        /// </summary>
        private readonly string m_store = Path.Combine(Path.GetTempPath(), "faxstore-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Texts of the message boxes seen during Run; a test that expects no error from the form
        /// asserts this is empty.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        private readonly Form1 m_form;

        public FormTests()
        {
            Directory.CreateDirectory(m_store);
            // Store reads FAXSTORE on every access, so setting it here before the form exists
            // points all host calls at this folder. Changing it later in a test takes effect at
            // once.
            Environment.SetEnvironmentVariable("FAXSTORE", m_store);
            m_form = new Form1();
            // Showing the form opens it as Application.Run would; Run's timer leaves this form out
            // when it answers other open windows.
            m_form.Show();
        }

        public void Dispose()
        {
            m_form.Dispose();
            // The recursive delete removes every entry, spool job and PDF the test wrote.
            Directory.Delete(m_store, true);
        }

        [Fact]
        public void CoverSheetList_ShowsTheStoreCoverSheetsInOrder()
        {
            Directory.CreateDirectory(Path.Combine(m_store, "CoverSheets"));
            // Personal is written before Business, yet Business is expected first: the list
            // follows the ordinal sort in FaxTalkCoverSheets.Item, not creation order.
            File.WriteAllText(Path.Combine(m_store, "CoverSheets", "Personal"), "");
            File.WriteAllText(Path.Combine(m_store, "CoverSheets", "Business"), "");

            // OnLoad is called here so that it reads the cover sheets written above.
            Run("OnLoad");

            Assert.Equal(new object[] { "Business", "Personal" }, Get<ComboBox>("cmboCoverSheet").Items.Cast<object>());
        }

        [Fact]
        public void Send_WritesAnEntryPerRecipientWithTheFormOptionsAndListsTheirIDs()
        {
            string sAttachment = StoreFile("letter.txt", "Dear Ann");
            Attach(sAttachment);
            DataGridView grid = Get<DataGridView>("gridRecips");
            grid.Rows.Add("5551001", "Ann", "Acme");
            // An empty row between two recipients; two IDs are expected, so it must produce no
            // entry.
            grid.Rows.Add();
            // A null company is expected to come out as "".
            grid.Rows.Add("5551002", "Bob", null);
            Get<CheckBox>("chkWithUI").Checked = true;
            Get<CheckBox>("chkSendCover").CheckState = CheckState.Checked;
            Get<ComboBox>("cmboCoverSheet").Text = "Business";
            Get<CheckBox>("chkHold").CheckState = CheckState.Checked;
            Get<CheckBox>("chkFine").CheckState = CheckState.Checked;
            Get<TextBox>("edtSubject").Text = "Quarterly report";
            // Store.Write turns the CRLF into the two characters \n, which the expected "Two
            // pages\\nfollow" checks.
            Get<TextBox>("edtMemo").Text = "Two pages\r\nfollow";
            DateTimePicker date = Get<DateTimePicker>("dtSchedule"), time = Get<DateTimePicker>("tmSchedule");
            // Both pickers get the same moment, and the entry is compared with each picker's Text,
            // so the check follows whatever format the pickers display.
            date.Value = time.Value = new DateTime(2027, 3, 4, 5, 6, 7);
            date.Checked = time.Checked = true;
            Get<CheckBox>("chkMonitorIndexIDs").CheckState = CheckState.Checked;

            Run("OnLaunch");

            string[] ids = SentIDs();
            Assert.Equal(2, ids.Length);
            Dictionary<string, string> ann = Entry(6, ids[0]), bob = Entry(6, ids[1]);
            Assert.Equal(new[] { "5551001", "Ann", "Acme" }, new[] { ann["Number"], ann["To"], ann["Company"] });
            Assert.Equal(new[] { "5551002", "Bob", "" }, new[] { bob["Number"], bob["To"], bob["Company"] });
            // PageCount 2 comes from the .txt attachment, counted as one page by Send, plus one
            // for the cover. ShowSendScreen 1 follows chkWithUI, and Type 1 is what Send writes
            // for every sent entry.
            Assert.Equal(new[] { "1", "Business", "1", "1", "Quarterly report", "Two pages\\nfollow", "1", "1", "2", sAttachment },
                new[] { ann["Cover"], ann["CoverPage"], ann["Hold"], ann["Resolution"], ann["Subject"], ann["CoverText"],
                    ann["Type"], ann["ShowSendScreen"], ann["PageCount"], ann["Attachments"] });
            Assert.Equal(new[] { date.Text, time.Text }, new[] { bob["Date"], bob["Time"] });
            // NewEntryID gives each recipient a higher number in turn, so the numeric order of
            // SentIDs is also send order.
            Assert.Equal(ids, Get<ComboBox>("comboIndexIDs").Items.Cast<string>());
            Assert.Equal(1, grid.Rows.Count);
            Assert.Empty(Get<ListBox>("lstFiles").Items);
            Assert.Empty(m_messages);
        }

        [Fact]
        public void Send_LeavesOptionsWhoseBoxIsIndeterminateAtTheHostDefaults()
        {
            Get<DataGridView>("gridRecips").Rows.Add("5551001", "Ann", "Acme");

            Run("OnLaunch");

            Dictionary<string, string> entry = Entry(6, SentIDs().Single());
            Assert.Equal(new[] { "0", "0", "0" }, new[] { entry["Cover"], entry["Hold"], entry["Resolution"] });
            // chkMonitorIndexIDs is left unset here, yet the sent ID is still expected in the
            // list.
            Assert.Equal(SentIDs(), Get<ComboBox>("comboIndexIDs").Items.Cast<string>());
        }

        [Fact]
        public void AttachFile_ListsAFileThatExists()
        {
            string sAttachment = StoreFile("letter.txt", "Dear Ann");

            Attach(sAttachment);

            Assert.Equal(new object[] { sAttachment }, Get<ListBox>("lstFiles").Items.Cast<object>());
            Assert.True(Get<Button>("btnAttach").Enabled);
        }

        [Fact]
        public void AttachFile_LeavesOffAFileThatIsGoneAndIsDisabledOnceSetupFails()
        {
            string sAttachment = StoreFile("letter.txt", "Dear Ann");
            Get<OpenFileDialog>("dlgSelectAttachment").FileOk += (s, e) => File.Delete(sAttachment);
            Attach(sAttachment);
            Assert.Empty(Get<ListBox>("lstFiles").Items);
            Assert.True(Get<Button>("btnAttach").Enabled);

            // FAXSTORE now names a plain file, so Init's Directory.CreateDirectory for the store's
            // folders fails. The button is expected to be disabled after that failure.
            Environment.SetEnvironmentVariable("FAXSTORE", StoreFile("not-a-folder", ""));
            Run("OnLaunch");
            Assert.False(Get<Button>("btnAttach").Enabled);
        }

        [Fact]
        public void GetEntryIDStatus_ReadsAListedIDAndShowsTheErrorForAnUnknownOne()
        {
            Get<DataGridView>("gridRecips").Rows.Add("5551001", "Ann", "Acme");
            Run("OnLaunch");
            ComboBox ids = Get<ComboBox>("comboIndexIDs");

            ids.Text = (string)ids.Items[0];
            Run("OnGetEntryIDLogStatus");
            Assert.Empty(m_messages);

            ids.Text = "4711";
            Run("OnGetEntryIDLogStatus");
            Assert.Contains("4711", Assert.Single(m_messages));
        }

        [Fact]
        public void ConvertFaxToPdf_WritesTheFirstReceivedFaxFollowedByTheLast()
        {
            // Entry 101 holds two pages and 102 one. Store.EntryIDs orders IDs numerically, so the
            // expected page order is 101's pages, then 102's.
            Receive("101", Pdf("first.pdf", "First fax page 1", "First fax page 2"));
            Receive("102", Pdf("last.pdf", "Last fax page 1"));
            string sOutput = Path.Combine(m_store, "out.pdf");
            Get<TextBox>("ConvertFilename").Text = sOutput;

            Run("OnConvertFaxToPDFFile");

            using (PdfDocument document = PdfDocument.Open(sOutput))
            {
                Assert.Equal(new[] { "First fax page 1", "First fax page 2", "Last fax page 1" }, document.GetPages().Select(p => p.Text));
            }
            Assert.Empty(m_messages);
        }

        [Fact]
        public void MonitorEvents_FlagsAFaxReceivedWhileItRunsAndLeavesASentOneAlone()
        {
            // The entries are written three seconds after OnEvents starts. This makes them newer
            // than FaxTalkEvents.Open's snapshot, which counts existing entries as already
            // reported.
            Thread arrivals = new Thread(() =>
            {
                Thread.Sleep(3000);
                // The received entry starts at Flags 4 and is expected to end at 5, that is 4 with
                // bit 1 added. Sent entry 202 is expected to keep its 4.
                Receive("201", "", "Flags=4");
                WriteEntry(6, "202", "Type=1", "Status=0", "Flags=4");
            });
            arrivals.Start();

            Run("OnEvents");

            // Join makes sure both entries were written before the asserts read them.
            arrivals.Join();
            Assert.Equal("5", Entry(3, "201")["Flags"]);
            Assert.Equal("4", Entry(6, "202")["Flags"]);
            Assert.Empty(m_messages);
        }

        [Fact]
        public void PrintFromApp_SendsTheFaxWithThePrintedPageAttached()
        {
            // Four levels up from the test output folder is where stubs/setup-printer.sh is looked
            // for. The script must exit with 0 before the form is touched.
            string sSetup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/setup-printer.sh");
            using (Process setup = Process.Start(new ProcessStartInfo("sh", "\"" + sSetup + "\"") { UseShellExecute = false }))
            {
                setup.WaitForExit();
                Assert.Equal(0, setup.ExitCode);
            }
            Get<DataGridView>("gridRecips").Rows.Add("5551001", "Ann", "Acme");

            Run("OnPrintFromApp");

            string sJob = Entry(6, SentIDs().Single())["Attachments"];
            // IsPrintingToAttachment takes new *.ps jobs from the store's Spool folder, so the
            // single attachment must come from there.
            Assert.Equal(Path.Combine(m_store, "Spool"), Path.GetDirectoryName(sJob));
            // %!PS is how a PostScript file begins.
            Assert.StartsWith("%!PS", File.ReadAllText(sJob));
            Assert.Contains("Hello World", TextOf(sJob));
            Assert.Empty(m_messages);
        }

        private T Get<T>(string sName)
        {
            return (T)typeof(Form1).GetField(sName, Private).GetValue(m_form);
        }

        /* Calls a handler, answering each window it opens: a message box is noted and closed, a
           file dialog is accepted with the file name it holds. */
        private void Run(string sHandler)
        {
            // A modal window blocks the handler's call, but its message loop still runs this
            // timer's Tick, which polls every 200 ms for windows to answer.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, since Close changes Application.OpenForms
                // while it is being walked.
                foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f != m_form).ToList())
                {
                    // A window with a private msgbox_text field is treated as a message box.
                    FieldInfo text = window.GetType().GetField("msgbox_text", Private);
                    if (text != null)
                    {
                        m_messages.Add((string)text.GetValue(window));
                        window.Close();
                    }
                    else
                    {
                        ((Button)window.AcceptButton).PerformClick();
                    }
                }
            };
            answer.Start();
            try
            {
                // The handler is found by its (object, EventArgs) signature. An exception inside
                // it arrives wrapped in TargetInvocationException.
                typeof(Form1).GetMethod(sHandler, Private, null, new[] { typeof(object), typeof(EventArgs) }, null)
                    .Invoke(m_form, new object[] { m_form, EventArgs.Empty });
            }
            finally
            {
                // Disposing the timer stops it from answering windows after this handler returns.
                answer.Dispose();
            }
        }

        private void Attach(string sFilename)
        {
            // FileName is set before OnAttach so that the accepted dialog hands this name to the
            // form.
            Get<OpenFileDialog>("dlgSelectAttachment").FileName = sFilename;
            Run("OnAttach");
        }

        private string StoreFile(string sName, string sText)
        {
            string sPath = Path.Combine(m_store, sName);
            File.WriteAllText(sPath, sText);
            return sPath;
        }

        private string Pdf(string sName, params string[] pages)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (string sPage in pages)
            {
                // Each string becomes one A4 page with that text at (50, 700) in 12-point
                // Helvetica, which the PDF test reads back page by page.
                builder.AddPage(PageSize.A4).AddText(sPage, 12, new PdfPoint(50, 700), font);
            }
            string sPath = Path.Combine(m_store, sName);
            File.WriteAllBytes(sPath, builder.Build());
            return sPath;
        }

        private void Receive(string sEntryID, string sFaxFile, params string[] lines)
        {
            // The fax file goes in as Filename and any extra lines follow; the events test passes
            // "" because it needs no fax file.
            WriteEntry(3, sEntryID, new[] { "Type=2", "Status=0", "Filename=" + sFaxFile }.Concat(lines).ToArray());
        }

        /* Written under another name first, so that the host never reads half an entry. */
        private void WriteEntry(short nFolder, string sEntryID, params string[] lines)
        {
            string sFolder = Path.Combine(m_store, nFolder.ToString());
            Directory.CreateDirectory(sFolder);
            File.WriteAllLines(Path.Combine(sFolder, sEntryID + ".tmp"), lines);
            File.Move(Path.Combine(sFolder, sEntryID + ".tmp"), Path.Combine(sFolder, sEntryID + ".txt"));
        }

        private Dictionary<string, string> Entry(short nFolder, string sEntryID)
        {
            return File.ReadAllLines(Path.Combine(m_store, nFolder.ToString(), sEntryID + ".txt"))
                .Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(kv => kv[0], kv => kv[1]);
        }

        private string[] SentIDs()
        {
            return Directory.GetFiles(Path.Combine(m_store, "6"), "*.txt").Select(Path.GetFileNameWithoutExtension)
                .OrderBy(long.Parse).ToArray();
        }

        /* The text of a PostScript file, as Ghostscript reads it. */
        private static string TextOf(string sPostScript)
        {
            // The txtwrite device extracts the text, -sOutputFile=- sends it to standard output,
            // and -dNOPAUSE -dBATCH let Ghostscript run through and exit without prompting.
            ProcessStartInfo start = new ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- \"" + sPostScript + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process gs = Process.Start(start))
            {
                // ReadToEnd returns once Ghostscript closes its output.
                return gs.StandardOutput.ReadToEnd();
            }
        }
    }
}
