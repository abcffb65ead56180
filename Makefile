# Builds the four MibeNix programs and the stand-ins in stubs/, installs the program folder and
# runs the tests. See README.md.
PROGRAM_FOLDER = /MibeNix
DRIVER_FOLDERS = $(PROGRAM_FOLDER)/DeviceUSBDrivers/Driver64 $(PROGRAM_FOLDER)/DeviceUSBDrivers/Driver32

.PHONY: build install test

build:
	dotnet build ZenleNix.sln -nologo -v q

# The program folder: the ini files and the user manual of 004_ZenleNix, and the DPInst
# stand-in with its driver package in both driver folders.
install: build
	mkdir -p $(DRIVER_FOLDERS)
	for folder in $(DRIVER_FOLDERS); do cp stubs/DPInst/bin/Debug/DPInst.exe stubs/DPInst/MibeNixUSB.inf $$folder/; done
	cp 004_ZenleNix/ProgramFolder/* $(PROGRAM_FOLDER)/

test: install
	MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/ZenleNix.Tests -nologo -v q
