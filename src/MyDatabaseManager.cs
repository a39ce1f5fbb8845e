using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// An open connection to one of the game's SQLite files. The connection strings are in
/// MyGameConstants.
/// </summary>
public class MyDatabaseManager {

	private SqliteConnection dbConnection;
	private SqliteCommand dbCommand;

	public MyDatabaseManager(string connectionString){
		dbConnection = new SqliteConnection(connectionString);
		dbConnection.Open();
	}

	public SqliteDataReader ExecuteQuery(string sqlQuery){
		dbCommand = dbConnection.CreateCommand();
		dbCommand.CommandText = sqlQuery;
		return dbCommand.ExecuteReader();
	}

	public void CloseSqlConnection(){
		if(dbCommand != null){
			dbCommand.Dispose();
		}
		dbConnection.Close();
	}

	/// <summary>
	/// Category, stage and level last played, from the game state file. A new player's are 1, 1, 1.
	/// </summary>
	public static int[] loadLastPlayLevelFromDB(){
		MyDatabaseManager myDatabaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		SqliteDataReader myReader = myDatabaseManager.ExecuteQuery("SELECT category, stage, level FROM LAST_PLAY_LEVEL");

		myReader.Read();
		int[] lastPlayLevel = { myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2) };

		myReader.Close();
		myDatabaseManager.CloseSqlConnection();

		return lastPlayLevel;
	}
}
