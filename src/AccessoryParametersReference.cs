/*
 * The id by which an accessory finds its parameters (its dimension rules and the surfaces it can
 * be used on) in Parameters_Accessories.
 */
[System.Serializable]
public class AccessoryParametersReference
{
	public string accessoryID;
	
	public AccessoryParameters AccessoryParameters
	{
		get
		{
			return Parameters_Accessories.Instance.GetAccessoryParameters(accessoryID);
		}
	}
}
