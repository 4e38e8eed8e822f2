#!/bin/bash
# Builds everything and runs all the tests, starting what they need first.
set -e
cd "$(dirname "$0")"
. ./services.sh
dotnet test XMLOrdersSubmitter.sln
