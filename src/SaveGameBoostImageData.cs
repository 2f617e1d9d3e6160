/// <summary>
/// A downloaded in-house ad image, kept by its file name.
/// </summary>
public class SaveGameBoostImageData
{
    public string fileName;
    public byte[] byteTexture;
}
