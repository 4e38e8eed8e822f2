#!/bin/bash
# Starts what the programs and their tests need, if it is not running yet:
# a display (Xvfb :99) for the Windows Forms code.
export DISPLAY=${DISPLAY:-:99}
if ! xdpyinfo >/dev/null 2>&1 && ! pgrep -x Xvfb >/dev/null; then
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 1
fi
