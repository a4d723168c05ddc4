using System;
using System.IO;
using UpdaterWPF.Options;

// Loads system/Option.ini beside the executable, sets the resolution and refresh rate given as arguments and saves it.
var folder = Path.Combine(AppContext.BaseDirectory, "system");
var model = new OptionModel();
model.GetOptionData(folder);
Console.WriteLine($"GamePlayViewportX={model.GamePlayViewportX} GamePlayViewportY={model.GamePlayViewportY} RefreshRate={model.RefreshRate}");
Console.WriteLine($"StartupFullScreen={model.StartupFullScreen} IsKeepMinFrameRate={model.IsKeepMinFrameRate} AntiAliasing={model.AntiAliasing} PartyLooting={model.PartyLooting}");
// Resolution takes the width*height form the tests use, such as "1920*1080 "; a refresh rate like
// "75Hz" is saved without its suffix.
model.Resolution = args[0];
model.RefreshRate = args[1];
model.UpdateFieldValue();
Console.Write(File.ReadAllText(Path.Combine(folder, "Option.ini")));
