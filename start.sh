#!/bin/bash
# Starts one program with what it needs: ./start.sh prilaza | ./start.sh submitter
set -e
cd "$(dirname "$0")"
. ./services.sh
case "$1" in
    prilaza)
        dotnet build PrilaZa/PrilaZa.csproj
        cd PrilaZa/bin/Debug/net48 && exec mono PrilaZa.exe ;;
    submitter)
        dotnet build XMLOrdersSubmitter/XMLOrdersSubmitter.csproj
        cd XMLOrdersSubmitter/bin/Debug/net48 && exec mono XMLOrdersSubmitter.exe ;;
    *)
        echo "usage: ./start.sh prilaza|submitter" >&2; exit 2 ;;
esac
