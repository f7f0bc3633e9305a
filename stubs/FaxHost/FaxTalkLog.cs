// Stand-in for the fax host's log class: reads and changes the entries of the store's log folders
// (see Store.cs). Folder 3 holds received faxes, folder 6 sent ones.
using System.Collections.Generic;
using System.IO;

namespace FaxTalkAPILib
{
    public class FaxTalkLog
    {
        private const long ErrorNoEntry = 2;
        private readonly Dictionary<short, int> m_folderCounts = new Dictionary<short, int>();
        private string[] m_recordList = new string[0];
        private int m_nNextRecord;
        private long m_nLastError;

        /* Sets the folder's entry count; true when it differs from this object's last call. */
        public bool GetFolderChangeCounter(short nFolder, string sFilter, ref int nCount)
        {
            bool bKnown = m_folderCounts.TryGetValue(nFolder, out int nLastCount);
            nCount = Store.EntryIDs(nFolder).Length;
            m_folderCounts[nFolder] = nCount;
            return !bKnown || nLastCount != nCount;
        }

        public string GetRecordListFirst(short nFolder, string sFilter)
        {
            m_recordList = Store.EntryIDs(nFolder);
            m_nNextRecord = 0;
            return GetRecordListNext();
        }

        /* "" past the last entry. */
        public string GetRecordListNext()
        {
            return m_nNextRecord < m_recordList.Length ? m_recordList[m_nNextRecord++] : "";
        }

        public string GetTo(string sEntryID) { return Value(sEntryID, "To"); }
        public string GetNumber(string sEntryID) { return Value(sEntryID, "Number"); }
        public string GetCompany(string sEntryID) { return Value(sEntryID, "Company"); }
        public string GetSubject(string sEntryID) { return Value(sEntryID, "Subject"); }
        public short GetHold(string sEntryID) { return (short)Number(sEntryID, "Hold"); }
        public string GetDate(string sEntryID) { return Value(sEntryID, "Date"); }
        public string GetTime(string sEntryID) { return Value(sEntryID, "Time"); }
        public short GetType(string sEntryID) { return (short)Number(sEntryID, "Type"); }
        public short GetStatus(string sEntryID) { return (short)Number(sEntryID, "Status"); }
        public string GetCSID(string sEntryID) { return Value(sEntryID, "CSID"); }
        public string GetPageCount(string sEntryID) { return Value(sEntryID, "PageCount"); }
        public short GetResolution(string sEntryID) { return (short)Number(sEntryID, "Resolution"); }
        public long GetDuration(string sEntryID) { return Number(sEntryID, "Duration"); }
        public short GetUsedECM(string sEntryID) { return (short)Number(sEntryID, "UsedECM"); }
        public short GetRetries(string sEntryID) { return (short)Number(sEntryID, "Retries"); }
        public string GetCIDNumber(string sEntryID) { return Value(sEntryID, "CIDNumber"); }
        public string GetCIDMessage(string sEntryID) { return Value(sEntryID, "CIDMessage"); }
        public string GetFilename(string sEntryID) { return Value(sEntryID, "Filename"); }
        public int GetFlags(string sEntryID) { return (int)Number(sEntryID, "Flags"); }

        public void SetFlags(string sEntryID, int nFlags)
        {
            string sPath = PathOf(sEntryID);
            Dictionary<string, string> values = Store.Read(sPath);
            values["Flags"] = nFlags.ToString();
            Store.Write(sPath, values);
        }

        public void DeleteMessage(string sEntryID, string sOption)
        {
            File.Delete(PathOf(sEntryID));
        }

        /* The entry ID that an event's raw string (see FaxTalkEvents) names. */
        public string LoadEventRaw(string sRaw)
        {
            return sRaw.Substring(sRaw.LastIndexOf(';') + 1);
        }

        public long GetLastError()
        {
            return m_nLastError;
        }

        public void Done()
        {
            m_recordList = new string[0];
        }

        private string PathOf(string sEntryID)
        {
            string sPath = Store.Find(sEntryID);
            if (sPath == null)
            {
                m_nLastError = ErrorNoEntry;
                throw new KeyNotFoundException("No log entry with ID " + sEntryID);
            }
            return sPath;
        }

        /* A key that the entry lacks reads as "". */
        private string Value(string sEntryID, string sKey)
        {
            return Store.Read(PathOf(sEntryID)).TryGetValue(sKey, out string sValue) ? sValue : "";
        }

        /* A key that the entry lacks reads as 0. */
        private long Number(string sEntryID, string sKey)
        {
            long.TryParse(Value(sEntryID, sKey), out long nValue);
            return nValue;
        }
    }
}
