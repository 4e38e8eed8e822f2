#!/bin/bash
# Starts one program with what it needs: ./start.sh prilaza | ./start.sh submitter
set -e
cd "$(dirname "$0")"
. ./services.sh
case "$1" in
    prilaza)
        dotnet build 001_PrilaZa/PrilaZa.csproj
        cd 001_PrilaZa/bin/Debug/net48 && exec mono PrilaZa.exe ;;
    submitter)
        dotnet build 003_XMLOrdersSubmitter/XMLOrdersSubmitter.csproj
        cd 003_XMLOrdersSubmitter/bin/Debug/net48 && exec mono XMLOrdersSubmitter.exe ;;
    *)
        echo "usage: ./start.sh prilaza|submitter" >&2; exit 2 ;;
esac
