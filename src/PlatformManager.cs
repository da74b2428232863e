/*
 * On Awake, indexes each Config component on platformConfigs by its id and stores this manager in
 * a static field.
 */
using UnityEngine;
using System.Collections.Generic;

public class Config : MonoBehaviour
{
        
        public string id;

}
public class PlatformManager : MonoBehaviour {
	public GameObject platformConfigs;
	
	private static PlatformManager instance;

	private Dictionary<string, Config> configIndex;
	
	void Awake()
	{
		instance = this;
		
		Config[] t = platformConfigs.GetComponents<Config>();
		
		instance.configIndex = new Dictionary<string, Config>();
		
		foreach(Config p in t)
		{
			// Dictionary.Add throws on a repeated or null id, so each Config id must be unique.
			instance.configIndex.Add(p.id,p);
		}

	}
}
