@echo off
rem Started by WaitForApplicationExitProcessor with /pid: /appid: /showui or /noui /pn:, which it hands on to the
rem helper beside it: the helper waits for the process to exit, then resumes the paused activation.
"%~dp0PostApplicationExitActivationProcess.exe" %*
