// Stand-in for the native dialog plugin: no dialog, a printed line that names the prompt.
using System;

public static class NativeAlertExample
{
    public static void ShowAlert() => Console.WriteLine("NativeAlertExample.ShowAlert: rating prompt");
    public static void ShowAlert1() => Console.WriteLine("NativeAlertExample.ShowAlert1: rating prompt");
}
