// AppInit.ts: the demo machine for the engine stand-in (stubs/mtasc), run by every program at start.
// Plain values in the stand-in's syntax; the programs read and write them as the real engine's.

// ---- settings (MtApp.xml) and texts
MtApp.xml.UserInterface.AxisGroups.v0.name = "Demo"

// ---- axis group 0: three axes
AppAg[0].vDim = 3
AppAg[0].axisLabelsOc = gcnew CList
AppAg[0].axisLabelsOc.add "X"
AppAg[0].axisLabelsOc.add "Y"
AppAg[0].axisLabelsOc.add "Z"
AppAg[0].axisLabelsMc = gcnew CList
AppAg[0].axisLabelsMc.add "X1"
AppAg[0].axisLabelsMc.add "Y1"
AppAg[0].axisLabelsMc.add "Z1"
AppAg[0].speedFac = 60.0
AppAg[0].strSpeedUnit = " mm/min"
AppAg[0].color = 0xE8E8E8
AppAg[0].coordType = 0
AppAg[0].tools = gcnew CList
AppAg[0].tools.add "T0 none"
AppAg[0].tools.add "T1 drill 3 mm"
AppAg[0].tools.add "T2 mill 6 mm"
AppAg[0].iTool = 0
AppAgC => AppAg[0]

// coordinate systems: 0 machine, 1 base, from 2 on free offsets
AppAg[0].iOcTrans = 0
AppAg[0].ocTrans[0].text = "Machine"
AppAg[0].ocTrans[0].ofs = array 3 0.0
AppAg[0].ocTrans[1].text = "Base"
AppAg[0].ocTrans[1].ofs = array 3 0.0
AppAg[0].ocTrans[2].text = "Workpiece 1"
AppAg[0].ocTrans[2].ofs = array 3 10.0 20.0 0.0
AppAg[0].ocTrans[3].text = "Workpiece 2"
AppAg[0].ocTrans[3].ofs = array 3 150.0 20.0 -5.0

// graphic view: identity transforms, one pixel a unit
AppAg[0].agch.g3.vtrans.scaleFac = 1.0
AppAg[0].agch.g3.vtrans.m_oc2dc.ToCMat[0] = array 3 1.0 0.0 0.0
AppAg[0].agch.g3.vtrans.m_oc2dc.ToCMat[1] = array 3 0.0 -1.0 0.0
AppAg[0].agch.g3.vtrans.m_oc2dc.ToCMat[2] = array 3 0.0 0.0 0.0
AppAg[0].agch.ptc.McLimMin = array 3 20.0 20.0 -50.0
AppAg[0].agch.ptc.McLimMax = array 3 380.0 300.0 0.0
AppAg[0].objMin = array 3 0.0
AppAg[0].objMax = array 3 100.0 100.0 0.0
AppAg[0].agch.fag.ocRead = array 3 0.0
_ocNext = array 3 0.0

// jog window: steps, the chosen step, speeds in mm/s
AppAg[0].xMgr.jogGUI.jstat = 0
AppAg[0].xMgr.jogGUI.jstatRq = 0
AppAg[0].xMgr.jogGui.js.step = array 5 100.0 10.0 1.0 0.1 0.01
AppAg[0].xMgr.jogGui.js.si = 2
AppAg[0].xMgr.jogGui.js.speedSlow = array 3 2.0
AppAg[0].xMgr.jogGui.js.speedFast = array 3 20.0
AppAg[0].xMgr.jogGui.js.accel = 500.0
AppAg[0].xMgr.jogWheel.js.speedFast = 20.0
AppAg[0].xMgr.jogWheel.js.accel = 500.0

// a display sheet of the group: flags 4 label, 2 entry; low bits alignment
sheet1.title = "Axis Group 0"
sheet1.bobj => AppAg[0]
sheet1.rows = 2
sheet1.cols = 3
sheet1.updateRq = 0
sheet1.getdflags[0] = array 3 4 4 4
sheet1.getdflags[1] = array 3 6 2 2
sheet1.getStr[0] = gcnew CList
sheet1.getStr[0].add "X"
sheet1.getStr[0].add "Y"
sheet1.getStr[0].add "Z"
sheet1.getStr[1] = gcnew CList
sheet1.getStr[1].add "0.000"
sheet1.getStr[1].add "0.000"
sheet1.getStr[1].add "0.000"

// TCP client object: a server on this machine
tcpcl.id = 1
tcpcl.ipaddress = "127.0.0.1"
tcpcl.port = 8001
tcpcl.status = 0
tcpcl.readCnt = 0
tcpcl.splitSep = 0
tcpcl.sendRq = 0
tcpcl.sendBuf = ""

// texts of the dialogs
MtAppx.getLocText["OcTrans.Title"] = "Coordinate Systems"
MtAppx.getLocText["OcTrans.CoordSys"] = "Coordinate system"
MtAppx.getLocText["OcTrans.SetpointCoord"] = "Teach: set position"
MtAppx.getLocText[".description"] = "Description"
MtAppx.getLocText[".tool"] = "Tool"
MtAppx.getLocText[".btnOK"] = "OK"
MtAppx.getLocText[".btnAbort"] = "Cancel"
MtAppx.getLocText["Jog.FormHanddrive"] = "Jog"
MtAppx.getLocText["Jog.lblFastTip"] = "Ctrl: slow / fast"
MtAppx.getLocText["Jog.lblStepDist"] = "Step"
MtAppx.getLocText["Jog.lblSpeed"] = "Speed"
MtAppx.getLocText["Jog.rbSpeedSlow"] = "slow "
MtAppx.getLocText["Jog.rbSpeedFast"] = "fast "
MtAppx.getLocText["Jog.btnApplyPos"] = "Apply"
MtAppx.getLocText["Jog.btnClose"] = "Close"

// ---- drive (MtConfig): linear axes and the trace of axis 0
drv.laa.vdim = 3
drv.laa.aMask = 0x0007
drv.laaVdimMax = 8
drv.trace[0] = array 5 0.0 0.0 0.0 12.5 40.0
MtApp.xml.MtDrv.laa.v0.DrvEnable.v0 = "1"

// ---- the I/O descriptor being edited (MtConfig)
Mtc_index = 0
Mtc_lt = "Inputs 0-7"
Mtc_d.adr = 0x0300
Mtc_d.size = 2
Mtc_d.mask = 0x00FF
Mtc_d.inv = 0x0003
Mtc_d.type = 1
Mtc_d.mapFlags = 0
Mtc_md = 0
Mtc_dTmp = Mtc_d
_drvPdTypes = gcnew CList
_drvPdTypes.add "UNDEF"
_drvPdTypes.add "CC"
_drvPdTypes.add "USB1_0"
_drvPdTypes.add "P4C1"
_drvPdTypes.add "P4C2"
_drvPdTypes.add "TRC1"
_drvPdTypes.add "TRC2"
_drvPdTypes.add "MMAP"

// ---- the master script as the tracer sees it (MtTrace): thread 0 runs it, MtTrace is thread 1
smc.MasterID = 7
smc.ThrStatus = array 2 0 3
smc.lockedByMaster = 0
smc.arg0 = ""
Thread_i = 1
dbg[0].MtLock = 0
dbg[0].CallLevel = 2
dbg[0].lvlsPerCallLevel = array 2 1 1
dbg[0].stk[0].ObjId = 101
dbg[0].stk[0].Type = 1
dbg[0].stk[0].Name = MtApp.path & "/AppInit.ts"
// the byte offsets of "smc.MasterID = 7" in this file, and its line
dbg[0].stk[0].ibStart = 4416
dbg[0].stk[0].ibEnd = 4432
dbg[0].stk[0].iLine = 135
dbg[0].stk[1].ObjId = 102
dbg[0].stk[1].Type = 2
dbg[0].stk[1].Name = "jogStep"
dbg[0].stk[1].Code = "mp_f = 100.0; MvPar; _ocNext[0] = _ocNext[0] + 1.0; mp; wait 0 3"
dbg[0].stk[1].ibStart = 21
dbg[0].stk[1].ibEnd = 50
dbg[0].stk[1].iLine = 1
dbg[0].stk[2].ObjId = 103
dbg[0].stk[2].Type = 3
dbg[0].stk[2].Name = ""
dbg[0].stk[2].Code = "print _ocNext[0]"
dbg[0].stk[2].ibStart = 0
dbg[0].stk[2].ibEnd = 16
dbg[0].stk[2].iLine = 1
dbg[0].vl.counter = 3
dbg[0].vl.speed = 12.5
dbg[0].vl.partName = "bracket"
dbg[0].vl.pos = array 3 10.0 20.0 0.0
