// A PAL# task: the body of Script.Run(IPALSharpScriptingHost host); it returns what the host prints.
var volume = host.q("23.5 uL");
host.SetStatus("Homing {0}", "LeftArm");
var arm = host.pal("LeftArm");
var home = host.CreateActivity("MoveToHomePosition");
home["machineObject"] = arm.Address;
host.ExecuteActivity(home);
var agitator = host.pal("Agitator#2");
var vial = host.toVial("Tray1:Slot1", 3);
host.SetStatus("Vial {0} to {1}", vial, agitator.Name);
host.DebugFormat("{0} for {1}", volume, agitator.Name);
foreach (var i in host.Range(3))
    host.Sleep(100);
return volume + " " + agitator.Name + " " + vial.Name;
