/*
 * The StarProp entries a star count raises, with an effect name.
 */
using System.Collections.Generic;

public class StarPropertyRef
{
	public List<StarProp> propList = new List<StarProp>();
	public int starNum;
	public string effect;
}
