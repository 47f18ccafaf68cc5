# Builds RalviVan, ralvivanupdate, the stand-ins of stubs/ and the tests into bin/ (README.md).
NUGET := $(shell dotnet nuget locals global-packages -l 2>/dev/null | sed 's/^global-packages: //')

.PHONY: build test run run-update

build:
	mkdir -p bin
	gcc -shared -fPIC -O2 -o bin/libwinapi.so stubs/winapi/winapi.c
	gcc -shared -fPIC -O2 -o bin/libT100_dll_code.so stubs/t100/t100.c
	[ -f bin/T100_state.txt ] || cp stubs/t100/T100_state.txt bin/
	dotnet build RalviVan.sln -nologo -v q
	cp $(NUGET)xunit.runner.console/2.9.3/tools/net48/* bin/

test: build
	tests/run

run: build
	stubs/run RalviVan.exe

run-update: build
	stubs/run ralvivanupdate.exe
