namespace TPS65070.Resources
{
    /// <summary>
    /// Placeholder for the USB bridge firmware image, version 17.1.2, that the presenter asks the
    /// bridge to run. The real image isn't available, so the image is blank.
    /// </summary>
    public static class Resource1
    {
        public static byte[] v17_1_2
        {
            get { return new byte[0]; }
        }
    }
}
