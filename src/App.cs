using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin;

public static class App
{
    // The forms that translate themselves (TranslateForm) with the texts of UiTexts.Current.
    public static List<Form> TranslateForms { get; } = new();

    public static void Debug(string message, string code) => Console.Error.WriteLine($"[{code}] {message}");
}
