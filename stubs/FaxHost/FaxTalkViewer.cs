// Stand-in for the fax host's viewer class: it has no window; it joins fax files, which are PDFs in
// this stand-in (see Store.cs), into one PDF through PdfPig.
using System.Collections.Generic;
using System.IO;
using UglyToad.PdfPig.Writer;

namespace FaxTalkAPILib
{
    public class FaxTalkViewer
    {
        private const short PdfFormat = 0;
        private const long ErrorNoFile = 2, ErrorBadFormat = 87;
        private readonly List<string> m_files = new List<string>();
        private long m_nLastError;

        /* The formats that SaveAs writes and AttachFile appends, one bit a format: PDF alone here. */
        public void FormatCapabilities(ref short nSaveFormats, ref short nAppendFormats)
        {
            nSaveFormats |= 1 << PdfFormat;
            nAppendFormats |= 1 << PdfFormat;
        }

        /* The stand-in has no viewer screen to show. */
        public void ShowViewerScreen(short nShow) { }

        public void Init(int nIndex)
        {
            m_files.Clear();
        }

        public void OpenFile(string sFilename, short nFolder)
        {
            m_files.Clear();
            AttachFile(sFilename, nFolder);
        }

        /* Appends the file's pages after those opened or attached before. */
        public void AttachFile(string sFilename, short nFolder)
        {
            if (!File.Exists(sFilename)) Fail(ErrorNoFile, "No such fax file: " + sFilename);
            m_files.Add(sFilename);
        }

        public void SaveAs(string sFilename, short nFormat, short nOptions)
        {
            if (nFormat != PdfFormat) Fail(ErrorBadFormat, "Format " + nFormat + " can't be saved; PDF is format " + PdfFormat);
            File.WriteAllBytes(sFilename, PdfMerger.Merge(m_files.ToArray()));
        }

        public long GetLastError()
        {
            return m_nLastError;
        }

        public void Done()
        {
            m_files.Clear();
        }

        private void Fail(long nError, string sMessage)
        {
            m_nLastError = nError;
            throw new IOException(sMessage);
        }
    }
}
