/*
 * Runs the main menu. On Start it reads the Score table from the database file under
 * Application.dataPath, highest Punteggio first, and lays out up to nine rows plus a red header
 * row inside container. The other public methods are button handlers that show or hide the list,
 * quit, or load the Game scene.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Data;
using Mono.Data.Sqlite;

public class MenuScript : MonoBehaviour {
    public GameObject itemPrefab, container;

	void Start () {
        Highscores();
    }

    void Update () {

    }

    public void Highscores() {
        string toSave = "SELECT * FROM Score ORDER BY Punteggio DESC";

        string conn = "URI=file:" + Application.dataPath + "/Data/database.db";
        IDbConnection dbconn;
        dbconn = new SqliteConnection(conn);
        dbconn.Open();

        IDbCommand dbcmd = dbconn.CreateCommand();
        string sqlQuery = toSave;
        dbcmd.CommandText = sqlQuery;
        IDataReader reader = dbcmd.ExecuteReader();

        // Rows step down by start from y 40: 40, 20, 0, −20 and so on. toPass ends at 60 − 20·(i −
        // 1), so the header at toPass + 20·(i − 0.5) always lands at y 70, 30 above the first row,
        // whatever the row count.
        int start = 20;
        int toPass = 60;
        int i;
        GameObject obj;
        // i < 10 caps the list at nine rows; i also serves as the rank shown, starting at 1.
        for(i = 1; reader.Read() && i < 10; i++) {
            int local = toPass - start;
            //instantiate label for score
            obj = Instantiate(itemPrefab);
            obj.transform.SetParent(container.transform);
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, local);
            toPass = local;

            obj.transform.FindChild("PositionText").GetComponent<Text>().text = i.ToString();
            obj.transform.FindChild("NicknameText").GetComponent<Text>().text = reader["Nickname"].ToString();
            obj.transform.FindChild("TimeText").GetComponent<Text>().text = GetStringOfTime(Convert.ToInt32(reader["Ore"]), Convert.ToInt32(reader["Minuti"]), Convert.ToInt32(reader["Secondi"]));
            obj.transform.FindChild("ScoreText").GetComponent<Text>().text = reader["Punteggio"].ToString();
        }
        obj = Instantiate(itemPrefab);
        obj.transform.SetParent(container.transform);
        float correze = toPass + start * (i - 0.5f);
        obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, correze);

        obj.transform.FindChild("PositionText").GetComponent<Text>().text = "Posizione";
        obj.transform.FindChild("PositionText").GetComponent<Text>().color = Color.red;
        obj.transform.FindChild("NicknameText").GetComponent<Text>().text = "Nickname";
        obj.transform.FindChild("NicknameText").GetComponent<Text>().color = Color.red;
        obj.transform.FindChild("TimeText").GetComponent<Text>().text = "Tempo";
        obj.transform.FindChild("TimeText").GetComponent<Text>().color = Color.red;
        obj.transform.FindChild("ScoreText").GetComponent<Text>().text = "Punteggio";
        obj.transform.FindChild("ScoreText").GetComponent<Text>().color = Color.red;

        reader.Close();
        dbcmd.Dispose();
        dbconn.Close();
        dbconn.Dispose();

    }

    /// <summary>
    /// Uses the in-game timer's format: zero hours and minutes are left out but seconds always
    /// appear, so (0, 5, 3) gives "5m 3s" and (1, 0, 7) gives "1h 7s".
    /// </summary>
    private string GetStringOfTime (int h, int m, int s) {
        string toReturn = string.Empty;
        if(h > 0)
            toReturn = h + "h ";
        if(m > 0)
            toReturn += m + "m ";
        toReturn += s + "s";
        return toReturn;
    }

    public void ShowScore() {
        container.SetActive(true);
    }

    public void HideScore() {
        container.SetActive(false);
    }

    public void Close() {
        Application.Quit();			
    }

    public void LoadGame() {
	    Application.LoadLevel("Game");
    }
}
