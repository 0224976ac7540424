/*
 * Saves the player to binary files under Application.persistentDataPath. One instance survives
 * scene loads, and later copies destroy themselves. Save and the optional auto-save loop write the
 * current Player's save data. Load reads the versioned file, falls back to the older player-data
 * file converted through VersionSaveData.Convert, and creates a fresh Player when neither file can
 * be read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

public class FileManager : MonoBehaviour
{
    private static FileManager instance;

    /// <summary>
    /// Both paths begin with a slash because they are appended directly to persistentDataPath.
    /// </summary>
    private string path_playerData = "/playerData.data";
    private string path_versionSaveData = "/versionSaveData.data";

    public float savingCycle;
    Coroutine saver;

    public static FileManager GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        // A second FileManager, for example from reloading the scene that holds it, removes itself
        // so GetInstance keeps returning the first.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    /// <summary>
    /// Passing true starts the periodic save loop and false stops the loop stored last; stopping
    /// before any start does nothing.
    /// </summary>
    public void StartAutoSaver(bool flag)
    {
        if (flag)
        {
            saver = StartCoroutine(AutoSaver());
        }
        else
        {
            if(saver != null)
                StopCoroutine(saver);
        }
    }

    IEnumerator AutoSaver()
    {
        while (true)
        {
            // This waits in scaled time, so saves pause while Time.timeScale is 0.
            yield return new WaitForSeconds(savingCycle);
            Save();
        }
    }

    public void Save()
    {
        SaveIt(Player.GetInstance().ToSaveData(), path_versionSaveData);   
    }

    public Player Load()
    {
        var toConvert = LoadIt(path_versionSaveData);

        // Null means the versioned file is missing or could not be deserialized.
        if (toConvert == null)
        {
            var playerData = LoadIt(path_playerData);
            if (playerData != null)
                return new Player(VersionSaveData.Convert((PlayerSaveData)playerData));
            return new Player();
        }
        // The cast throws if the file holds an object of another type.
        SaveData data = (SaveData)toConvert;
        return new Player(data);
    }

    public void SavePlayer(Player player)
    {
        SaveIt(player.ToSaveData(), path_versionSaveData);
    }

    object LoadIt(string path)
    {
        Debug.Log("Load It " + path);

        BinaryFormatter formatter = new BinaryFormatter();
        FileStream fileStream = null;

        try
        {
            // FileMode.Open throws when the file is absent, which lands in the catch below and
            // yields null.
            fileStream = File.Open(Application.persistentDataPath + path, FileMode.Open);

            object loaded = formatter.Deserialize(fileStream);
            fileStream.Close();
            fileStream.Dispose();
            Debug.Log("Load Success");

            return loaded;
        }
        catch (System.Exception e)
        {
            // Every failure, whether a missing file or unreadable data, is logged and returned as
            // null.
            if (fileStream != null) fileStream.Close();
            Debug.Log(e);
            Debug.Log("Load Fail");
            return null;
        }
    }

    void SaveIt(object toSave, string path)
    {
        BinaryFormatter formatter = new BinaryFormatter();

        string filePath = Application.persistentDataPath + path;

        FileStream fileStream;
        // Truncate empties an existing file so a shorter save leaves no old bytes behind; Create
        // makes the file when it is absent.
        if (File.Exists(filePath))
        {
            fileStream = File.Open(filePath, FileMode.Truncate);
        }
        else
        {
            fileStream = File.Create(filePath);
        }

        formatter.Serialize(fileStream, toSave);

        fileStream.Close();
        fileStream.Dispose();
    }
}
