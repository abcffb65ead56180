# Builds the four MibeNix programs and the stand-ins in stubs/, installs the program folder and
# runs the tests. See README.md.
PROGRAM_FOLDER = /MibeNix
DRIVER_FOLDERS = $(PROGRAM_FOLDER)/DeviceUSBDrivers/Driver64 $(PROGRAM_FOLDER)/DeviceUSBDrivers/Driver32

.PHONY: build install printer test

build:
	dotnet build ZenleNix.sln -nologo -v q

# The program folder: the ini files and the user manual of ZenleNix, ConsoleAppMSIUpdates,
# and the DPInst stand-in with its driver package in both driver folders.
install: build
	mkdir -p $(DRIVER_FOLDERS)
	for folder in $(DRIVER_FOLDERS); do cp stubs/DPInst/bin/Debug/DPInst.exe stubs/DPInst/MibeNixUSB.inf $$folder/; done
	cp ZenleNix/ProgramFolder/* ConsoleAppMSIUpdates/bin/Debug/ConsoleAppMSIUpdates.exe $(PROGRAM_FOLDER)/

# Mono prints through CUPS: a PDF printer (Debian's printer-driver-cups-pdf) as the default.
printer:
	pgrep -x cupsd >/dev/null || cupsd
	lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
	lpadmin -d PDF

test: install printer
	MONO_IOMAP=all LD_PRELOAD=$(CURDIR)/stubs/MibeNixDevice/bin/Debug/ptyshim.so \
	  xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/ZenleNix.Tests --nologo
