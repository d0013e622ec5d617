using System;
using System.Diagnostics;
using Xunit;

// Each test starts the app on the stand-in device, as a user does, and reads what it shows.
public class AppTests
{
    const string Portal = "https://portal.jewelshop.example/";

    static (string Output, int ExitCode) Run(params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", "Android.dll") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
        using var device = Process.Start(start);
        foreach (var line in lines) device.StandardInput.WriteLine(line);
        // Closing input makes the device's ReadLine return null, which ends its loop; without this
        // the process would wait forever for more lines.
        device.StandardInput.Close();
        // Reading all output before waiting for exit keeps a full output pipe from blocking the
        // child.
        var output = device.StandardOutput.ReadToEnd();
        device.WaitForExit();
        return (output, device.ExitCode);
    }

    [Fact]
    public void StartsOnTheLoginPage() =>
        Assert.StartsWith($"web view: {Portal}Login{Environment.NewLine}", Run().Output);

    [Fact]
    public void PortalPagesLoadInTheApp() =>
        Assert.Contains($"web view: {Portal}Products", Run($"{Portal}Products").Output);

    [Fact]
    public void OutsideLinksOpenOutsideTheApp()
    {
        var output = Run("tel:12345", $"{Portal}Home/RefundPolicy").Output;
        Assert.Contains("opened outside the app: tel:12345", output);
        Assert.Contains($"opened outside the app: {Portal}Home/RefundPolicy", output);
        Assert.DoesNotContain("web view: tel:", output);
        Assert.DoesNotContain($"web view: {Portal}Home", output);
    }

    [Fact]
    public void PaymentLinksGoToTheBrowser() =>
        Assert.Contains("browser (External): upi://pay?pa=shop@bank", Run("upi://pay?pa=shop@bank").Output);

    [Fact]
    public void BackAsksBeforeExiting()
    {
        // After "back", the alert answer "No" keeps the app running, so the later Cart link still
        // loads and the exit code stays 0.
        var stay = Run("back", "No", $"{Portal}Cart");
        Assert.Contains("alert: Are you sure to exit? (Yes/No)", stay.Output);
        Assert.Contains($"web view: {Portal}Cart", stay.Output);
        Assert.Equal(0, stay.ExitCode);
        // Answering "Yes" must end the app with a nonzero code before the Cart link is reached.
        var exit = Run("back", "Yes", $"{Portal}Cart");
        Assert.NotEqual(0, exit.ExitCode);
        Assert.DoesNotContain("Cart", exit.Output);
    }
}
