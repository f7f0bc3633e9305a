// Stand-in for the fax host's event class: reports the entries that appear in the store's log
// folders (see Store.cs) after Open, each once: 8192 for a fax received, 16384 for a fax sent.
using System.Collections.Generic;
using System.Linq;

namespace FaxTalkAPILib
{
    public class FaxTalkEvents
    {
        private const int FaxReceived = 8192, FaxSent = 16384;
        private HashSet<string> m_reported = new HashSet<string>();
        private uint m_nEventMask;

        public void Init() { }

        /* Notes the entries that exist; only the events whose bit is in nEventMask are reported. */
        public void Open(int nEventCookie, uint nOptions, uint nEventMask)
        {
            m_nEventMask = nEventMask;
            m_reported = new HashSet<string>(Store.EntryIDs(Store.ReceivedFolder).Concat(Store.EntryIDs(Store.SentFolder)));
        }

        /* The next new entry as an event with its Status as the reason and "event;reason;entry ID" as
           the raw string; event 0 when nothing is new. */
        public void GetEventRaw(ref int nEventID, ref int nReason, ref string sRaw)
        {
            nEventID = 0;
            foreach (short nFolder in new[] { Store.ReceivedFolder, Store.SentFolder })
            {
                int nEvent = nFolder == Store.ReceivedFolder ? FaxReceived : FaxSent;
                foreach (string sEntryID in Store.EntryIDs(nFolder))
                {
                    if (!m_reported.Add(sEntryID) || (m_nEventMask & nEvent) == 0) continue;
                    nEventID = nEvent;
                    nReason = new FaxTalkLog().GetStatus(sEntryID);
                    sRaw = nEvent + ";" + nReason + ";" + sEntryID;
                    return;
                }
            }
        }

        /* Nothing in this stand-in fails with an error number. */
        public long GetLastError()
        {
            return 0;
        }

        public void Close()
        {
            m_reported.Clear();
        }

        public void Done() { }
    }
}
