#!/bin/sh
# Sets up the stand-in for the fax host's printer (run as root): installs the faxspool CUPS backend,
# starts cupsd when it is not running, and adds (or keeps) the queue "FaxPrinter", whose jobs go to
# the store's Spool/ folder (FAXSTORE, else "faxstore" in the temp folder).
set -e
spool="${FAXSTORE:-${TMPDIR:-/tmp}/faxstore}/Spool"
install -o root -g root -m 0700 "$(dirname "$0")/faxspool" /usr/lib/cups/backend/faxspool
if ! pgrep -x cupsd >/dev/null; then /usr/sbin/cupsd; fi
for i in $(seq 30); do lpstat -r | grep -q "scheduler is running" && break; sleep 1; done
mkdir -p "$spool"
/usr/sbin/lpadmin -p FaxPrinter -E -v "faxspool:$spool" -m raw
