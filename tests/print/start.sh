#!/usr/bin/env bash
# The printer the tests print to where none is installed: CUPS with a PDF printer (cups-pdf), the default
# printer, which writes each job to a PDF file in the user's ~/PDF. Mono's printing (through libgdiplus and
# CUPS) needs an installed printer even for a preview.   bash tests/print/start.sh
set -euo pipefail
if ! [ -x /usr/sbin/cupsd ] || ! [ -e /usr/lib/cups/backend/cups-pdf ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups-daemon cups-client printer-driver-cups-pdf >/dev/null
fi
if ! lpstat -r 2>/dev/null | grep -q "scheduler is running"; then
  /usr/sbin/cupsd
  for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "scheduler is running" && break; sleep 0.2; done
fi
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpstat -d 2>/dev/null | grep -q ": PDF$" || lpadmin -d PDF
