@echo off
rem The self-updating form of wait.bat (selfUpdate="true"): started from the copy in a temp folder, so the
rem application folder can be replaced while the helper beside it waits and resumes the paused activation.
"%~dp0PostApplicationExitActivationProcess.exe" %*
