#!/bin/bash
# Builds everything and runs all the tests, starting what they need first.
set -e
cd "$(dirname "$0")"
. ./services.sh
# The tests that need the database and the fulfilment services are left out until those exist.
dotnet test XMLOrdersSubmitter.sln --filter "Name!=InventoryTest&Name!=GetCustomersTest&Name!=SaveOrderStatusTest"
