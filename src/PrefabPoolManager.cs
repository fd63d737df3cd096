/*
 * Reuses prefab instances from Resources instead of creating new ones. GetPrefab returns a
 * released instance of the same path, moved, turned and reactivated, or instantiates a new one and
 * records its path. ReleasePrefab deactivates an instance and queues it under that path. Only
 * instances made by GetPrefab are accepted, and null or unknown ones are ignored. Reuse per path
 * is first in, first out, and entries destroyed by a scene change are dropped before reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabPoolManager : SingletonMonoBehaviour<PrefabPoolManager> {

	// 使い終わって非表示にしたインスタンス（プレハブのパスごと）
	Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

	// インスタンスから読み込み元のパスを引く
	Dictionary<GameObject, string> path_list = new Dictionary<GameObject, string>();

	void Awake () {
		// A second copy destroys only this component, so one pool serves every scene.
		if( this != SingletonMonoBehaviour<PrefabPoolManager>.Instance ){
			Destroy(this);
			return;
		}
		DontDestroyOnLoad( this.gameObject );
	}

	public GameObject GetPrefab( string path, Vector3 position, Quaternion rotation ) {
		List<GameObject> list;
		if( pool.TryGetValue( path, out list ) ){
			// シーン切り替えで破棄されたものは使わない
			list.RemoveAll( ins => ins == null );
			if( list.Count > 0 ){
				GameObject reuse = list[0];
				list.RemoveAt( 0 );
				reuse.transform.position = position;
				reuse.transform.rotation = rotation;
				reuse.SetActive( true );
				return reuse;
			}
		}

		GameObject obj = Instantiate( Resources.Load( path ), position, rotation ) as GameObject;
		path_list[obj] = path;
		return obj;
	}

	// 非表示にして次の GetPrefab で使い回す
	public void ReleasePrefab( GameObject ins ) {
		string path;
		if( ins == null || !path_list.TryGetValue( ins, out path ) ){
			return;
		}
		ins.SetActive( false );
		if( !pool.ContainsKey( path ) ){
			pool[path] = new List<GameObject>();
		}
		pool[path].Add( ins );
	}
}
