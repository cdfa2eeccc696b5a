/*
 * Builds a name-keyed lookup of the assigned GameObjects at initialization so components can be
 * fetched by object name; open and close are empty hooks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CutsceneDisplay : ViewComponent {
  public List<GameObject> m_assets;
  public Dictionary<String, GameObject> assetMap;

  public override void initialize() {
    base.initialize();
    assetMap = new Dictionary<String, GameObject>();
    for (var i = 0; i < m_assets.Count; i++) {
      // Add throws if two assets share a name.
      assetMap.Add(m_assets[i].name, m_assets[i]);
    }
  }
  public virtual void open() {
  }

  public virtual void close() {
  }

  public T getAsset<T>(String p_name) where T : Component {
    if (assetMap.ContainsKey(p_name)) {
      return assetMap[p_name].GetComponent<T>();
    }
    return null;
  }
} 
