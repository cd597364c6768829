#!/usr/bin/env bash
# Starts CUPS with a cups-pdf printer "AEP-Drucker" as the default printer, for the print tests:
# every job it takes is written as a PDF file into /tmp/aep-print (AEP_PRINT_DIR).
set -eu
out=${AEP_PRINT_DIR:-/tmp/aep-print}
mkdir -p "$out"; chmod 1777 "$out"
sed -i -e "s|^#\?Out .*|Out $out|" -e "s|^#\?AnonDirName .*|AnonDirName $out|" /etc/cups/cups-pdf.conf
pgrep -x cupsd >/dev/null || cupsd
for _ in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpadmin -p AEP-Drucker -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d AEP-Drucker
