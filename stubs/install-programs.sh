#!/bin/sh
# Places the program stand-in where the launcher looks for its programs:
#   install-programs.sh <launcher folder> <PROGRAMFILES> <LOCALAPPDATA>
set -e
stub="$(dirname "$0")/lib/program"
launcher=$1 programfiles=$2 localappdata=$3
mkdir -p "$launcher/Gallerio.IdentityReader" "$programfiles/eGalaxTouch" \
    "$programfiles/ARGOX/Argox Print Service" "$localappdata/Google/Chrome/Application"
cp "$stub" "$launcher/wuwstub.exe"
cp "$stub" "$launcher/cleanmgr.exe"
cp "$stub" "$launcher/Gallerio.IdentityReader/Gallerio.IdentityReader.exe"
cp "$stub" "$programfiles/eGalaxTouch/xAuto4ptscal.exe"
cp "$stub" "$programfiles/ARGOX/Argox Print Service/ArgoxPrintService.exe"
cp "$stub" "$localappdata/Google/Chrome/Application/chrome.exe"
