#!/bin/bash
# Starts what the programs and their tests need, if it is not running yet: a display (Xvfb :99) for
# the Windows Forms code, PostgreSQL with the program's database, and the stand-ins in stubs/.
export DISPLAY=${DISPLAY:-:99}
if ! xdpyinfo >/dev/null 2>&1; then
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    until xdpyinfo >/dev/null 2>&1; do sleep 0.2; done
fi
XMLOrdersSubmitter/db/setup.sh >/dev/null
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
if ! listening 1433; then
    /usr/bin/python3 stubs/tds_server.py 1433 >/tmp/tds_server.log 2>&1 &
    until listening 1433; do sleep 0.2; done
fi
if ! listening 8085; then
    /usr/bin/python3 stubs/fulfilment_server.py 8085 >/tmp/fulfilment_server.log 2>&1 &
    until listening 8085; do sleep 0.2; done
fi
