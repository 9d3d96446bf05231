/// <summary>
/// One entry of the CachePrefab design table: a resource code and the path of the prefab to keep loaded for it.
/// </summary>
public class DHResInfo_CachePrefab
{
	public int		resourceCode	= 0;
	public string	filePath		= string.Empty;
}
