// Stand-in for the fax host's automation class: a send writes one log entry a recipient into the
// store's folder 6 (see Store.cs) instead of dialling; printed pages are taken from the store's Spool/
// folder, where the stand-in printer (stubs/faxspool) writes its jobs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;

namespace FaxTalkAPILib
{
    public class FaxTalkAPI
    {
        /* What one fax is made of; an option the caller leaves unset keeps its default here. */
        private class Fax
        {
            public List<string[]> Recipients = new List<string[]>();
            public List<string> Attachments = new List<string>();
            public short UseCover, Hold, Resolution;
            public string CoverPage = "", Subject = "", CoverText = "", Date = "", Time = "";
        }

        private Fax m_fax = new Fax();
        private List<string> m_entryIDs;
        private string[] m_spooledJobs;
        private DateTime m_captureStart;
        private short m_nShowSendScreen;

        public bool UseTrial { get; set; }
        public bool AlternateVersionBinding { get; set; }
        public bool EnableDiagnostics { get; set; }
        public string Number { get; set; } = "";
        public string To { get; set; } = "";
        public string Company { get; set; } = "";
        public FaxTalkConfiguration Configuration { get; } = new FaxTalkConfiguration();

        public void ShowSendScreen(short nShow) { m_nShowSendScreen = nShow; }

        /* Sets up the session: the store's folders. The fax built so far is kept. */
        public void Init()
        {
            foreach (string sFolder in new[] { "CoverSheets", "Spool", Store.ReceivedFolder.ToString(), Store.SentFolder.ToString() })
            {
                Directory.CreateDirectory(Store.Folder(sFolder));
            }
        }

        public void Done()
        {
            m_fax = new Fax();
            m_entryIDs = null;
            m_spooledJobs = null;
        }

        /* Adds Number, To and Company as they stand, then clears them for the next recipient. */
        public void AddRecipient()
        {
            m_fax.Recipients.Add(new[] { Number, To, Company });
            Number = To = Company = "";
        }

        public void AddAttachmentFile(string sFilename)
        {
            if (!File.Exists(sFilename)) throw new FileNotFoundException("No such attachment: " + sFilename, sFilename);
            m_fax.Attachments.Add(sFilename);
        }

        public void SetUseCover(short nUseCover) { m_fax.UseCover = nUseCover; }
        public void SetCoverPage(string sCoverPage) { m_fax.CoverPage = sCoverPage; }
        public void SetHold(short nHold) { m_fax.Hold = nHold; }
        public void SetSubject(string sSubject) { m_fax.Subject = sSubject; }
        public void SetCoverText(string sCoverText) { m_fax.CoverText = sCoverText; }
        public void SetDate(string sDate) { m_fax.Date = sDate; }
        public void SetTime(string sTime) { m_fax.Time = sTime; }
        public void SetResolution(short nResolution) { m_fax.Resolution = nResolution; }

        /* Writes one sent entry a recipient, then starts an empty fax. With nMonitor 1 the new entry
           IDs are kept for IsEntryIDReady and GetEntryID. */
        public void Send(short nMonitor)
        {
            Fax fax = m_fax;
            int nPages = fax.Attachments.Sum(f => Path.GetExtension(f).ToLowerInvariant() == ".pdf" ? PdfPages(f) : 1)
                + (fax.UseCover == 1 ? 1 : 0);
            DateTime now = DateTime.Now;
            List<string> entryIDs = new List<string>();
            string sSentFolder = Store.Folder(Store.SentFolder.ToString());
            foreach (string[] recipient in fax.Recipients)
            {
                string sEntryID = Store.NewEntryID();
                Store.Write(Path.Combine(sSentFolder, sEntryID + ".txt"), new Dictionary<string, string>
                {
                    { "Number", recipient[0] }, { "To", recipient[1] }, { "Company", recipient[2] },
                    { "Subject", fax.Subject }, { "Hold", fax.Hold.ToString() },
                    { "Date", fax.Date.Length > 0 ? fax.Date : now.ToShortDateString() },
                    { "Time", fax.Time.Length > 0 ? fax.Time : now.ToString("HH:mm:ss") },
                    { "Type", "1" }, { "Status", "0" }, { "PageCount", nPages.ToString() },
                    { "Resolution", fax.Resolution.ToString() }, { "Cover", fax.UseCover.ToString() },
                    { "CoverPage", fax.CoverPage }, { "CoverText", fax.CoverText },
                    { "Attachments", string.Join(";", fax.Attachments) }, { "ShowSendScreen", m_nShowSendScreen.ToString() }
                });
                entryIDs.Add(sEntryID);
            }
            m_entryIDs = nMonitor == 1 ? entryIDs : null;
            m_fax = new Fax();
        }

        private static int PdfPages(string sFilename)
        {
            using (PdfDocument document = PdfDocument.Open(sFilename)) return document.NumberOfPages;
        }

        public bool IsEntryIDReady(short nIndex)
        {
            return GetEntryID(nIndex) != null;
        }

        /* Throws past the last entry sent, and for every index when the send was not monitored. */
        public string GetEntryID(short nIndex)
        {
            if (m_entryIDs == null) throw new InvalidOperationException("Entry IDs are kept only for a monitored send");
            return m_entryIDs[nIndex];
        }

        /* Notes the print jobs already spooled; the next new one becomes an attachment. */
        public void PrintToAttachment()
        {
            Directory.CreateDirectory(Store.Folder("Spool"));
            m_spooledJobs = SpooledJobs();
            m_captureStart = DateTime.Now;
        }

        /* True while no new job has reached Spool/, for 30 seconds at most. */
        public bool IsPrintingToAttachment()
        {
            if (m_spooledJobs == null) return false;
            string sJob = SpooledJobs().Except(m_spooledJobs).FirstOrDefault();
            if (sJob == null && DateTime.Now - m_captureStart < TimeSpan.FromSeconds(30)) return true;
            if (sJob != null) AddAttachmentFile(sJob);
            m_spooledJobs = null;
            return false;
        }

        private static string[] SpooledJobs()
        {
            return Directory.GetFiles(Store.Folder("Spool"), "*.ps");
        }
    }

    public class FaxTalkConfiguration
    {
        public string PrinterName { get { return "FaxPrinter"; } }
        public FaxTalkCoverSheets CoverSheets { get; } = new FaxTalkCoverSheets();
    }

    /* The store's CoverSheets/ folder: one file a cover sheet, named by its file name. */
    public class FaxTalkCoverSheets
    {
        /* Throws past the last cover sheet. */
        public string Item(short nIndex)
        {
            string sFolder = Store.Folder("CoverSheets");
            string[] names = Directory.Exists(sFolder) ? Directory.GetFiles(sFolder).Select(Path.GetFileName).ToArray() : new string[0];
            Array.Sort(names, StringComparer.Ordinal);
            return names[nIndex];
        }
    }
}
