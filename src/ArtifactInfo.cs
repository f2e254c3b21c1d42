/// <summary>
/// Empty class with only a parameterless constructor and no data.
/// </summary>
public class ArtifactInfo
{


    public ArtifactInfo()
    { }
}
