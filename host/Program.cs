// The start: what the phone's platform does, on its text stand-in. It sets up Xamarin.Forms,
// registers the heart-rate monitor, creates the app and runs it on standard input and output.
using System;
using BOOSTER;
using BOOSTER.Interfaces;
using Platform;
using Xamarin.Forms;

TextPlatform.Init();
DependencyService.Register<IBluetoothReader, HeartRateMonitor>();
var app = new App();
TextPlatform.Start(app);
new TextScreen(Console.In, Console.Out).Run();
