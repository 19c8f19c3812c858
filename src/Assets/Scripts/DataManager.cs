/*
 * Holds the one GameData that every script reads and writes. The constructor loads it from
 * GameData.xml under the persistent data path, or starts with defaults when that file is absent.
 * SaveData rewrites the file with the current state, and SaveData_Cloud serializes the same object
 * into memory and sends the bytes as a snapshot named GameData.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class DataManager
{
    public GameData gameData;
    private string path = Path.Combine(Application.persistentDataPath, "GameData.xml");
    private XmlSerializer serializer = new XmlSerializer(typeof(GameData));

    public DataManager() //저장된 데이터를 읽고, 없으면 새 데이터
    {
        if (File.Exists(path))
        {
            using (FileStream stream = File.OpenRead(path))
            {
                gameData = (GameData)serializer.Deserialize(stream);
            }
        }
        else
        {
            gameData = new GameData();
        }
    }

    public void SaveData()
    {
        // File.Create empties an existing file first, so each save replaces the whole document
        // rather than appending.
        using (FileStream stream = File.Create(path))
        {
            serializer.Serialize(stream, gameData);
        }
    }

    public void SaveData_Cloud() //같은 데이터를 플레이 게임즈에 저장
    {
        MemoryStream stream = new MemoryStream();
        serializer.Serialize(stream, gameData);
        Prime31.PlayGameServices.saveSnapshot("GameData", stream.ToArray());
    }
}
