using System.Collections;
using Mono.Data.Sqlite;

//Access to the SQLite database that holds the high-score table
public class dbAccess {
	private SqliteConnection connection;

	//Opens the database file, creating it where it is missing
	public void OpenDB(string name){
		connection = new SqliteConnection("Data Source=" + name);
		connection.Open();
	}

	public void CloseDB(){
		connection.Close();
	}

	//Throws where the table is there already
	public void CreateTable(string name, UnityScript.Lang.Array col, UnityScript.Lang.Array colType){
		string[] columns = new string[col.length];
		for(int i = 0; i < col.length; i++){
			columns[i] = col[i] + " " + colType[i];
		}
		Run("CREATE TABLE " + name + " (" + string.Join(", ", columns) + ")");
	}

	//The values are SQL literals, quoted and escaped by the caller
	public void InsertInto(string tableName, UnityScript.Lang.Array values){
		Run("INSERT INTO " + tableName + " VALUES (" + string.Join(", ", values.ToArray()) + ")");
	}

	//Every row, each an ArrayList of its values as strings
	public ArrayList ReadFullTable(string tableName){
		ArrayList rows = new ArrayList();
		using(SqliteCommand command = new SqliteCommand("SELECT * FROM " + tableName, connection))
		using(SqliteDataReader reader = command.ExecuteReader()){
			while(reader.Read()){
				ArrayList row = new ArrayList();
				for(int i = 0; i < reader.FieldCount; i++){
					row.Add(reader.GetValue(i).ToString());
				}
				rows.Add(row);
			}
		}
		return rows;
	}

	private void Run(string sql){
		using(SqliteCommand command = new SqliteCommand(sql, connection)){
			command.ExecuteNonQuery();
		}
	}
}
