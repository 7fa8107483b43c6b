/*
 * Stores the current graphics device and mode, and converts twips to device units with per-axis
 * factors set by SetDevice.
 */
using System;

internal class DeviceScaling
{
    private readonly RenderContext owner;

    private DeviceMode mode;

    private GraphicsDevice device;

    private double scaleX;

    private double scaleY;

    internal DeviceScaling(RenderContext owner)
    {
        this.owner = owner;
        mode = DeviceMode.None;
    }

    internal GraphicsDevice GetDevice()
    {
        return device;
    }

    internal DeviceMode GetMode()
    {
        return mode;
    }

    internal void Reset()
    {
        device = null;
        mode = DeviceMode.None;
    }

    internal void SetDevice(GraphicsDevice device, DeviceMode mode)
    {
        this.device = device;
        this.mode = mode;
        // An inch is 1440 twips, so 96 DPI gives 96/1440, about 0.0667 device units per twip.
        scaleX = device.DpiX() / 1440.0;
        scaleY = device.DpiY() / 1440.0;
    }

    internal int TwipsToDeviceX(int twips)
    {
        // Rounds to the nearest unit, so at 96 DPI 720 twips gives 48.
        return (int)Math.Round((double)twips * scaleX);
    }

    internal int TwipsToDeviceY(int twips)
    {
        return (int)Math.Round((double)twips * scaleY);
    }
}
