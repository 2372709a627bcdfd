#!/bin/sh
# Stands for a desktop's installed default printer: starts CUPS if it is not running and makes
# Debian's CUPS-PDF queue "PDF" the default; what is printed lands as a PDF in ~/PDF.
set -e
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
running() { [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ]; }
running || $sudo cupsd
i=0; until running || [ $((i += 1)) -gt 50 ]; do sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || $sudo lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
[ "$(lpstat -d 2>/dev/null)" = "system default destination: PDF" ] || $sudo lpadmin -d PDF
