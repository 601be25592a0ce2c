#!/bin/bash
# Builds, starts the stand-in server on port 8090 (the port App.config names) and then the program.
# Arguments are handed on to the program, e.g. "<old process id> <path>" after an update.
set -e
cd "$(dirname "$0")"
dotnet build image_translate.slnx -v q -nologo
mono stubs/server/bin/Debug/net48/image_translate_server.exe 8090 &
server_pid=$!
trap 'kill $server_pid' EXIT
sleep 2
export MONO_IOMAP=all ALIMT_ENDPOINT=http://127.0.0.1:8090/alimt
export PATH="$PWD/stubs/browser:$PATH"
mono src/bin/Debug/net48/image_translate.exe "$@"
