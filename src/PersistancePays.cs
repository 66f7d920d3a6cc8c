/*
 * Saves and loads the game state and the platform items as BinaryFormatter files, and converts
 * planet configurations to and from JSON. One Save overload first stores the planet configurations
 * as JSON inside the GameState, which DecodePlanetConfigs can later turn back into a list. Both
 * loaders call checkFile to pick the folder that holds the file, deserialize through a SaveBinder,
 * and return null when the file is missing or unreadable.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System;
using System.Linq;


public static class PersistancePays
{
    /// <summary>
    /// Fixed fallback folders: checkFile uses the first when Android reports no files folder, and
    /// the second only when it already holds the file.
    /// </summary>
    private const string INTERNAL_DATA_PATH = "/data/data/com.soltavex.potfarmhighprofits/files";    
    private const string EXTERNAL_DATA_PATH = "/mnt/sdcard/Android/data/com.soltavex.potfarmhighprofits/files";
    /// <summary>
    /// Only the two Save overloads lock on this, so they never write at the same time; the load
    /// methods and platform-item methods do not take it.
    /// </summary>
    static object locker = new UnityEngine.Object();


    /// <summary>
    /// File.Create replaces any earlier file before writing. Exceptions are logged and not passed
    /// on, so the method returns normally whether or not the write finished.
    /// </summary>
    public static void Save(GameState game)
        {
            lock (locker)
            {   
                BinaryFormatter bf = new BinaryFormatter();
                FileStream saveFile = null;

                try
                {

                    saveFile = File.Create(Application.persistentDataPath + "/savedGames.gd");
                    bf.Serialize(saveFile, game);
                }
                catch (Exception e)
                {
                    Debug.Log("saveGame exception " +  e);
                    if (saveFile != null) saveFile.Close();
                    return;
                }

                if(saveFile != null)
                {
                    saveFile.Flush();
                    saveFile.Close();
                }

            }

        }

    public static void Save(GameState game, List<PlanetInfo> planetConfigs)
    {
        lock (locker)
        {

            BinaryFormatter bf = new BinaryFormatter();
            FileStream saveFile = null;

            try
            {

                saveFile = File.Create(Application.persistentDataPath + "/savedGames.gd");
                string encodedPlanetConfig = EncodePlanetConfigs(planetConfigs); 
                // This changes the caller's GameState; if encoding failed, the field is set to an
                // empty string.
                game.planetConfigJSON = encodedPlanetConfig;
                bf.Serialize(saveFile, game);
            }
            catch (Exception e)
            {
                Debug.Log("saveGame exception " + e);
                if (saveFile != null) saveFile.Close();
                return;
            }

            if (saveFile != null)
            {
                saveFile.Flush();
                saveFile.Close();
            }

        }

    }

    public static GameState Load()
    {
        // checkFile returns a folder, not a full path, so the file name is appended again here.
        string dataPath = checkFile("savedGames.gd");
        if(File.Exists(dataPath + "/savedGames.gd"))
            {               
                FileStream saveFile = null;
                try
                {

                    BinaryFormatter bf = new BinaryFormatter();
                    // A SerializationBinder chooses the types created while reading, so the type
                    // names stored in the file are resolved through SaveBinder.
                    bf.Binder = new SaveBinder();
                    saveFile = File.Open(dataPath + "/savedGames.gd", FileMode.Open);
                    // An empty file is treated as no save instead of being handed to Deserialize,
                    // which would throw on it.
                    if (saveFile.Length.Equals(0))
                    {
                        saveFile.Close();
                        return null;
                    }

                    GameState game = (GameState)bf.Deserialize(saveFile);
                    saveFile.Close();
                    return game; 
                }
                catch(Exception e)
                {
                    Debug.Log("loadGame exception " + e);
                    if (saveFile != null) saveFile.Close();
                }

                
            } 
            else Debug.Log("savedGames not found.");
        

        return null;
    }

    #region PlanetConfigsSerialization
    public static string EncodePlanetConfigs(List<PlanetInfo> configs)
    {
        string json = String.Empty;
        // A null list or an encoding failure is logged and gives an empty string.
        try { json= JsonHelper.ToJson<PlanetInfo>(configs.ToArray()); } catch(Exception e) { Debug.LogError("PLANET CONFIG CANNOT ENCODE : " + e); }
        Debug.Log("JSON    " + json);
        return json;
    }

    public static List<PlanetInfo> DecodePlanetConfigs(string planetsConfigJSON)
    {
        Debug.Log("JSON string for Decode :: " + planetsConfigJSON);
        List<PlanetInfo> configList = new List<PlanetInfo>();
        // Any failure is logged and leaves the empty list, so callers always get a list, never
        // null.
        try { configList = (JsonHelper.FromJson<PlanetInfo>(planetsConfigJSON)).ToList(); } catch (Exception e) { Debug.LogError("CANNOT Decode PlanetConfigs  : " + e); }

        return configList;
    }
    #endregion

    #region PlatformUtilSerialize
    /// <summary>
    /// Unlike Save this takes no lock, and File.Create runs outside the try, so errors creating the
    /// file reach the caller. Only a SerializationException is swallowed, and the finally closes
    /// the file.
    /// </summary>
    public static void SavePlatformUtils(PlatformUtilItems pui)
    {

        BinaryFormatter bf = new BinaryFormatter();
        FileStream saveFile = File.Create(Application.persistentDataPath + "/platformItems.gd");

        try
        {
            bf.Serialize(saveFile, pui);
            saveFile.Flush();
        }
        catch (System.Runtime.Serialization.SerializationException)
        {
            return;
        }
        finally
        {
            saveFile.Close();
            
        }



    }

    public static PlatformUtilItems LoadPlatformUtils()
    {
        string dataPath = checkFile("platformItems.gd");
        if (File.Exists(dataPath + "/platformItems.gd"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveBinder();
            // File.Open is outside the try, so failures opening the file propagate; only a
            // SerializationException while reading is caught, which leaves pui null.
            FileStream saveFile = File.Open(dataPath + "/platformItems.gd", FileMode.Open);
            PlatformUtilItems pui = null;
            try
            {
                pui = (PlatformUtilItems)bf.Deserialize(saveFile);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                Debug.LogError("Exception loading: " + e.Message);
            }
            finally
            {
                saveFile.Close();              
            }

            return pui;

        }

        return null;
    }
    #endregion

    /// <summary>
    /// Returns the folder for filename: persistentDataPath if the file is there. Otherwise it uses
    /// the folder Android reports through Context.getFilesDir, or the internal fallback if that is
    /// null. The external fallback is used only if it holds the file. Any exception is logged, and
    /// the folder chosen so far is returned.
    /// </summary>
    private static string checkFile(string filename)
    {
        Debug.Log("Checking Load: " + Application.persistentDataPath + " for " + filename);
        string dataPath = Application.persistentDataPath;

        if (!File.Exists(dataPath + "/" + filename))
        {
            try
            {
                // Obtain a reference to the native unity app
                var context = AndroidJNI.FindClass("android/content/ContextWrapper");
                var getFilesDir = AndroidJNIHelper.GetMethodID(context, "getFilesDir", "()Ljava/io/File;");

                using (AndroidJavaClass jcUP = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {                   
                    using (AndroidJavaObject joActivity = jcUP.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        // Invoke Context.getFilesDir()         
                        IntPtr filesDir = AndroidJNI.CallObjectMethod(joActivity.GetRawObject(), getFilesDir, new jvalue[0]);

                        // Invoke the File.getAbsolutePath()         
                        var fileClass = AndroidJNI.FindClass("java/io/File");
                        var getAbsolutePath = AndroidJNIHelper.GetMethodID(fileClass, "getAbsolutePath", "()Ljava/lang/String;");
                        dataPath = AndroidJNI.CallStringMethod(filesDir, getAbsolutePath, new jvalue[] { });


                        if(dataPath != null)
                            Debug.Log("Got internal path: " + dataPath);
                        else
                        {
                            Debug.Log("Using fallback path");
                            dataPath = INTERNAL_DATA_PATH;
                        }

                    }
                }

                if (!File.Exists(dataPath + "/" + filename))
                {
                    if (File.Exists(EXTERNAL_DATA_PATH + "/" + filename))
                    {
                        Debug.Log("The external " + EXTERNAL_DATA_PATH + " worked!");
                        dataPath = EXTERNAL_DATA_PATH;
                    }

                }

            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
        }


        return dataPath;


    }
}

/// <summary>
/// JsonUtility serializes objects, not top-level arrays, so arrays go through a Wrapper and the
/// JSON takes the form {"Items":[...]}; FromJson expects that same shape.
/// </summary>
public static class JsonHelper
{
    public static T[] FromJson<T>(string json)
    {
        Wrapper<T> wrapper = UnityEngine.JsonUtility.FromJson<Wrapper<T>>(json);
        return wrapper.Items;
    }

    public static string ToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return UnityEngine.JsonUtility.ToJson(wrapper);
    }

    public static string ToJson<T>(T[] array, bool prettyPrint)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return UnityEngine.JsonUtility.ToJson(wrapper, prettyPrint);
    }

    /// <summary>
    /// JsonUtility writes only public fields of serializable types and uses the field name as the
    /// key, so Items must keep that name for old JSON to load.
    /// </summary>
    [Serializable]
    private class Wrapper<T>
    {
        public T[] Items;
    }
}
