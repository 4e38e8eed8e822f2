#!/bin/bash
# Builds everything and runs all the tests, starting what they need first.
set -e
cd "$(dirname "$0")"
# The fulfilment stand-in keeps what it was sent: start it anew.
pkill -f stubs/fulfilment_server.py || true
. ./services.sh
# Mono's file dialog hangs when the folder it remembers from an earlier run is gone: it starts afresh.
rm -f ~/.mono/mwf_config
# The tests run on a database of their own, made anew each run.
XMLOrdersSubmitter/db/setup.sh xmlorders_test fresh >/dev/null
dotnet test XMLOrdersSubmitter.sln
