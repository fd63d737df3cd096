/*
 * Stores game progress in a local SQLite file named "ohajiki.db" through a single instance that
 * survives scene loads. Awake opens the connection, so it must run before any query. The methods
 * build SQL text and pass it to the shared connection. They cover three tables: a settings table
 * (default "Etc") read and written by field name, a Stage table of cleared stages, and a Charactor
 * table of owned characters with their levels. reset clears progress and then has CommonManager
 * reset its own character state.
 */
using System.Data;
using Mono.Data.Sqlite;
using System.Collections.Generic;
using UnityEngine;

using System;
public class DataBaseManager : SingletonMonoBehaviour<DataBaseManager>
{
    private SqliteDatabase sqlDB;

	void Awake ()
	{
		Debug.Log( "databasemanger_awake" );
		// A duplicate destroys only this component and returns before the connection is opened, so
		// only the Instance holds sqlDB.
		if( this != SingletonMonoBehaviour<DataBaseManager>.Instance ){
			Destroy(this);
			return;
		}

		DontDestroyOnLoad( this.gameObject );

		/// データベースと接続
		sqlDB = new SqliteDatabase("ohajiki.db");
	}

	public int getDB( string field, string table = "Etc" )
    {
        // There is no WHERE clause, so the value comes from whichever row is first. If the table
        // has no rows, Rows[0] throws.
        string sql = " select " + field + " from " + table;
		Debug.Log("field=" + field + " table=" + table );
        DataTable resultQuery = sqlDB.ExecuteQuery( sql );
		Debug.Log("field=" + field + " table=" + table + " rows=" + resultQuery.Rows.Count );
        return (int)resultQuery.Rows[0][field];
    }
	
	// 汎用 ゲームステータス更新の拡張はココに
	public void setDB( string field, int val, string table = "Etc" )
    {
        // With no WHERE clause, every row of the table gets the new value, written as quoted text.
        string sql = "update " + table + " set " +field + " = '" + val.ToString()+ "'";
        sqlDB.ExecuteQuery(sql);
    }
	
	// ステージクリアを保持する(ステージレベルごとにマックススコアを保存しておく拡張性は考えてある）
	public void setStageClear( int stage  )
    {
        // Writes a row whose first value is the stage number and whose other two values are 0.
        // getStageClear then looks the row up by No.
        string sql = "INSERT OR REPLACE INTO Stage VALUES( '" + stage.ToString()+ "', 0, 0)";
        sqlDB.ExecuteQuery(sql);
    }

    public bool getStageClear( int stage )
    {
        string sql = " select * from Stage Where No = " + stage.ToString();
        DataTable resultQuery = sqlDB.ExecuteQuery( sql );
		// Any matching row counts as cleared.
		return resultQuery.Rows.Count >= 1;
    }
	
	public int getStageClearCount( )
    {
        string sql = "select * from Stage";
        DataTable resultQuery = sqlDB.ExecuteQuery( sql );
		return resultQuery.Rows.Count;
    }

	public bool getChara( int no )
    {
        string sql = " select * from Charactor Where No = " + no.ToString();
        DataTable resultQuery = sqlDB.ExecuteQuery( sql );
		return resultQuery.Rows.Count >= 1;
    }
	
	// 0:既得していない 1:30% 2:キラ（30%以降は変更不可の共通データのためMASTERから取ってきたほうが良いかも）
	public int getCharaLevel( int no )
    {
        string sql = " select * from Charactor Where No = " + no.ToString();
        DataTable resultQuery = sqlDB.ExecuteQuery( sql );
		// A character with no row reports level 0, which is the "not owned" value.
		if( resultQuery.Rows.Count <= 0 )
			return 0;
        return (int)resultQuery.Rows[0]["LEVEL"];
    }

    public void insertChara( int no )
    {
        // A new character starts at level 1. updateChara later raises it to 2.
        string sql = "insert into Charactor values( " + no.ToString()+ ",1,0,0 )";
        sqlDB.ExecuteQuery(sql);
    }
	
	public void updateChara( int no )
	{
        string sql = "update Charactor set LEVEL = 2 Where No = " + no.ToString();
        sqlDB.ExecuteQuery(sql);
	}
	
	public int getCharaCount( )
    {
        string sql = "select * from Charactor";
        DataTable resultQuery = sqlDB.ExecuteQuery( sql );
		return resultQuery.Rows.Count;
    }

	public void getCharaList( List<KeyValuePair<int,int>> list )
    {
		// Clears the caller's list so it can be reused. Each pair is (NO, LEVEL).
		list.Clear();
        string sql = "select NO, LEVEL from Charactor";
        DataTable resultQuery = sqlDB.ExecuteQuery( sql );
		for( int i = 0; i < resultQuery.Rows.Count; i++ ){
			int no = (int)resultQuery.Rows[i]["NO"];
	        int level = (int)resultQuery.Rows[i]["LEVEL"];
			list.Add(new KeyValuePair<int, int>(no,level) );	
		}
    }

    /// <summary>
    /// デバック用リセットコマンド
    /// 通常DBのデータをリセットする
    /// あくまでデバック用なのであまり高速ではない
    /// </summary>
    public void  reset()
    {
		string sql = "delete from Stage";
		sqlDB.ExecuteQuery(sql);
		// Characters 1 and 2 are kept, and every remaining character drops back to level 1.
		sql = "delete from Charactor where NO != 1 and NO != 2";// キャラは「ああああ」と「謎の生物」は残す
		sqlDB.ExecuteQuery(sql);
		sql = "update Charactor set Level = 1";
		sqlDB.ExecuteQuery(sql);
		sql = "update etc set gold = 10000, no = 1, review = 0, gacha = 0, lock = 0, PLAYDATE = 0";
		sqlDB.ExecuteQuery(sql);
		
		// Runs after the database changes, so CommonManager reloads from the reset data.
		SingletonMonoBehaviour<CommonManager>.Instance.CharaReset();
	}
}
