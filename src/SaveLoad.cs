using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml;
using System;
using UnityEngine.UI;
using UnityEngine.Audio;
using Steamworks;
using System.Xml.Schema;
using CodeStage.AntiCheat.ObscuredTypes;

public class SaveLoad : MonoBehaviour {
	private LevelData data;
	private PlayerData playerData;

	private GraphicsData graphicsData;
	private string levelName;
    private GameManager manager;
    private bool useSteam = true;

    public bool grayscale;

	public List<levelInfo> infoList;
	public List<GameObject> contentsList;

	public static bool cheatsave = false;

	private ObscuredInt[] UITotals;
	public ObscuredInt[] UIPresets;
	public ObscuredBool showSlider = true;
	public ObscuredBool showSigns = true;
	private ObscuredLong previousTotal = 0;

	public ObscuredFloat musicVolume;
	public ObscuredFloat sfxVolume;
	public ObscuredFloat voiceVolume;

	public ObscuredBool fullscreen;
	public ObscuredInt resolutionMode;
	public ObscuredInt detailLevel;
	public ObscuredBool vSync;
	public ObscuredBool bloodOn = true;
	public bool firstTimeGamePlayed = false;
	public ObscuredBool useController = false;

	//controls
	public KeyCode[] droidKeys;
	public KeyCode upKey;
	public KeyCode downKey;
	public KeyCode leftKey;
	public KeyCode rightKey;
	public KeyCode menuKey;
	public KeyCode launchHook;
	public KeyCode useItem;
	public KeyCode callDroid;
	public KeyCode stratCamKey;
	public KeyCode cancelBuilding;
	public KeyCode cameraSpin;
	public KeyCode spinnerKey;

	//controller buttons
	public string droidbutton1;
	public string droidbutton2;
	public string droidbutton3;
	public string droidbutton4;
	public string droidbutton5;
	public string spinnerButton;
	public string stratCamButton;
	public string hookButton;
	public string flipDroids;
	public string confirmButton;
	public string cancelButton;
	public string cameraButton;



	//total levels in the game
	public const int totalLevels = 50;
	private ObscuredInt[] levelsCleared;
	private ObscuredInt[] rewardsGiven;
	private ObscuredInt[] spinsGiven;
	private ObscuredLong[] previousHighs;
	public ObscuredBool defeated = false;

	//for custom levels
	public ObscuredBool customLevelSaved = false;
	public ObscuredBool customLevelPlayed = false;

	//for host dialog
	public ObscuredInt hostSpoken = 0;

	//language stuff
	public static ObscuredInt ENGLISH = 0;

	public ObscuredInt totalConsumables = 0;
	public ObscuredLong totalCharge = 0;


	public string[] goalString = new string[] {GameText.collectText, GameText.destroyText, GameText.surviveText};
    //volume settings
    public AudioMixer mixer;
    private const float minMusic = -80f;
    private const float musicRange = 68f;
    private const float minSfx = -80f;
    private const float sfxRange = 72f;
    private const float minVoice = -80f;
    private const float voiceRange = 80f;

	private List<string> levels;
	//custom languages
	public static string[] spriteFolders;
	public static string[] languageFolders;
    public static string[] spritePaths;
    public static string[] languagePaths;
    private static List<int> languageInfo;
    private static List<int> spriteInfo;
    public ObscuredInt language;
	public ObscuredInt spriteSet;


    private int levelNumber;

	void Awake(){
        manager = GameObject.Find("GameManager").GetComponent<GameManager>();

		levels = new List<string>();
        CreateLevelResult = CallResult<CreateItemResult_t>.Create(OnCreateLevel);
        CreateLanguageResult = CallResult<CreateItemResult_t>.Create(OnCreateLanguage);
        CreateSpriteResult = CallResult<CreateItemResult_t>.Create(OnCreateSprite);
        UploadItemResult = CallResult<SubmitItemUpdateResult_t>.Create(onUploadItem);
        //making sure playerData folder has been created
        if (!Directory.Exists(Application.persistentDataPath + Path.DirectorySeparatorChar + "PlayerData"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + Path.DirectorySeparatorChar + "PlayerData");
        }
        languageFolders = getFolders("languagePacks", out languagePaths);
        spriteFolders = getFolders("SpriteCollections", out spritePaths);
        itemUploading = false;
    }
    string[] getFolders(string folderPath, out string[] folderPaths)
    {
        DirectoryInfo root = new DirectoryInfo(Application.streamingAssetsPath + Path.DirectorySeparatorChar + folderPath + Path.DirectorySeparatorChar);
        DirectoryInfo[] directories = root.GetDirectories();
        List<string> languageOptions = new List<string>();
        List<string> pathOptions = new List<string>();
        if (folderPath == "languagePacks") {
            languageInfo = new List<int>();
            languageInfo.Add(0);
            languageOptions.Add("English");
        }
        else
        {
            spriteInfo = new List<int>();
            languageOptions.Add("Default");
            spriteInfo.Add(0);
        }
        pathOptions.Add(Application.streamingAssetsPath + Path.DirectorySeparatorChar + folderPath + Path.DirectorySeparatorChar 
                + "template (duplicate and edit this)" + Path.DirectorySeparatorChar);
        for (int directory = 0; directory < directories.Length; ++directory)
        {
            bool additionalFolders = true;
            if(directories[directory].Name.Length >= 8)
            if (directories[directory].Name.Substring(0, 8) == "template")
            {
                additionalFolders = false;
            }
            if (additionalFolders)
            {
                if (folderPath == "languagePacks")
                {
                    languageInfo.Add(1);
                }
                else
                {
                    spriteInfo.Add(1);
                }
                languageOptions.Add(directories[directory].Name);
                pathOptions.Add(directories[directory].FullName);
            }
        }
#if UNITY_STANDALONE
        if (SteamManager.Initialized)
        {
            uint numSubbedItems = SteamUGC.GetNumSubscribedItems();
            PublishedFileId_t[] fileIds = new PublishedFileId_t[255];
            SteamUGC.GetSubscribedItems(fileIds, numSubbedItems);

            foreach (PublishedFileId_t fileId in fileIds)
            {
                ulong pSizeOnDisk;
                string pchFolder;
                uint punTimeStamp;
                //get path to item files
                if (SteamUGC.GetItemInstallInfo(fileId, out pSizeOnDisk, out pchFolder, 255, out punTimeStamp))
                {
                    root = new DirectoryInfo(pchFolder);
                    //search files for language xml file
                    //if found, extend array of language folders to include downloaded language
                    try
                    {
                        FileInfo[] files = root.GetFiles();
                        for (int file = 0; file < files.Length; ++file)
                        {
                            string extension = folderPath == "languagePacks" ? ".xml" : ".png";
                            if (files[file].Extension == extension && files[file].Name != "name.xml")
                            {
                                string language = "Workshop";
                                XmlDocument xmlDoc = new XmlDocument();
                                if (File.Exists(pchFolder + Path.DirectorySeparatorChar + "name.xml"))
                                {
                                    xmlDoc.LoadXml(File.ReadAllText(pchFolder + Path.DirectorySeparatorChar + "name.xml"));

                                    XmlNode command = xmlDoc.SelectSingleNode("text/name");
                                    language = command.InnerText;
                                }
                                if (extension == ".xml")
                                {
                                    languageInfo.Add(0);
                                }
                                else
                                {
                                    spriteInfo.Add(0);
                                }
                                languageOptions.Add(language);
                                pathOptions.Add(pchFolder);
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                }
            }
        }
#endif
        string[] languageArray = new string[languageOptions.Count];
        for (int count = 0; count < languageOptions.Count; ++count)
        {
            languageArray[count] = languageOptions[count];
        }
        folderPaths = new string[pathOptions.Count];
        for (int count = 0; count < pathOptions.Count; ++count)
        {
            folderPaths[count] = pathOptions[count];
        }

        return languageArray;
    }

	void Start(){
        manager = GameObject.Find("GameManager").GetComponent<GameManager>();
        LoadPlayerData();

#if UNITY_STANDALONE
        if (SteamManager.Initialized)
		{
			GameObject.Find("SteamManager").GetComponent<SteamLeaderboard>().CreateLeaderboard();
		}
#endif
	}

	public void SaveLevel()
    {
        customLevelSaved = true;
        levelName = manager.levelName;
        if (levelName == string.Empty)
        {
            levelName = "level";
        }
        BinaryFormatter bf = new BinaryFormatter();
        if (!Directory.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar + levelName))
        {
            Directory.CreateDirectory(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar + levelName);
        }
        FileStream file = File.Create(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels"  + Path.DirectorySeparatorChar
         + levelName + Path.DirectorySeparatorChar + levelName + ".dat");
        data = new LevelData();
        populateData();
        bf.Serialize(file, data);
        file.Close();
    }
    void OnCreateLevel(CreateItemResult_t pCallback, bool bIOFailure)
    {
        Debug.Log("on create level");
        SaveLevel();
        bool isFirstRelease = true;
        if (!SteamManager.Initialized)
        {
            return;
        }

        if (bIOFailure || pCallback.m_eResult != EResult.k_EResultOK)
        {
            Debug.Log("Cannot upload.");
            uploadResult = pCallback.m_eResult;
            itemUploading = false;
            return;
        }


        Debug.Log("Attempting to upload");
        // Now we have a file id we can update the item with our content

        PublishedFileId_t fileID = pCallback.m_nPublishedFileId;
        uint numSubbedItems = SteamUGC.GetNumSubscribedItems();
        PublishedFileId_t[] fileIds = new PublishedFileId_t[255];
        SteamUGC.GetSubscribedItems(fileIds, numSubbedItems);

        foreach (PublishedFileId_t fileIdd in fileIds)
        {
            ulong pSizeOnDisk;
            string pchFolder;
            uint punTimeStamp;
            //get path to item files
            if (SteamUGC.GetItemInstallInfo(fileIdd, out pSizeOnDisk, out pchFolder, 255, out punTimeStamp))
            {
                DirectoryInfo directory = new DirectoryInfo(pchFolder);
                FileInfo[] files = directory.GetFiles();
                for (int file = 0; file < files.Length; ++file)
                {
                    if (files[file].Extension == ".dat")
                    {
                        string fileName = files[file].Name.Split('.')[0];
                        if (fileName == levelName)
                        {
                            isFirstRelease = false;
                            fileID = fileIdd;
                            break;
                        }
                    }
                }
            }
        }
        Debug.Log(fileID.ToString());
        UGCUpdateHandle = SteamUGC.StartItemUpdate(SteamUtils.GetAppID(), fileID);
        string previewFile = Application.streamingAssetsPath + Path.DirectorySeparatorChar + "LevelIcon.jpg";
        SteamUGC.SetItemPreview(UGCUpdateHandle, previewFile);
        //call onUploadItem(SubmitItemUpdateResult_t pCallback, bool bIOFailure) in the callback
        IList<string> tags = new List<string>();
        tags.Add("Levels");
        SteamUGC.SetItemTags(UGCUpdateHandle, tags);
        SteamUGC.SetItemUpdateLanguage(UGCUpdateHandle, languageFolders[language]);
        string metaData = "AuthorID = " + SteamUser.GetSteamID().ToString() + "\n" + "UploadID = " + fileID.ToString();
        SteamUGC.SetItemMetadata(UGCUpdateHandle, metaData);
        //set kev value tags
        SteamUGC.AddItemKeyValueTag(UGCUpdateHandle, "Author", SteamFriends.GetPersonaName());
        SteamUGC.SetItemVisibility(UGCUpdateHandle, ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityPublic);
        Debug.Log(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar + levelName + Path.DirectorySeparatorChar);
        SteamUGC.SetItemContent(UGCUpdateHandle, Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar + levelName);
        SteamAPICall_t handle = SteamUGC.SubmitItemUpdate(UGCUpdateHandle, isFirstRelease ? "InitialRelease" : "Level Updated");
        SteamFriends.ActivateGameOverlayToWebPage("steam://url/CommunityFilePage/" + fileID.ToString());
        UploadItemResult.Set(handle);
    }
	public void UploadLevel()
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        SteamAPICall_t handle = SteamUGC.CreateItem(SteamUtils.GetAppID(), EWorkshopFileType.k_EWorkshopFileTypeFirst);
        itemUploading = true;
        CreateLevelResult.Set(handle);
    }
    
    void OnCreateLanguage(CreateItemResult_t pCallback, bool bIOFailure)
    {
        Debug.Log("on create language");
        bool isFirstRelease = true;
        if (!SteamManager.Initialized)
        {
            return;
        }

        if (bIOFailure || pCallback.m_eResult != EResult.k_EResultOK)
        {
            Debug.Log("Cannot upload.");
            uploadResult = pCallback.m_eResult;
            itemUploading = false;
            return;
        }


        Debug.Log("Attempting to upload");
        // Now we have a file id we can update the item with our content

        PublishedFileId_t fileID = pCallback.m_nPublishedFileId;
        uint numSubbedItems = SteamUGC.GetNumSubscribedItems();
        PublishedFileId_t[] fileIds = new PublishedFileId_t[255];
        SteamUGC.GetSubscribedItems(fileIds, numSubbedItems);

        foreach (PublishedFileId_t fileIdd in fileIds)
        {
            ulong pSizeOnDisk;
            string pchFolder;
            uint punTimeStamp;
            //get path to item files
            if (SteamUGC.GetItemInstallInfo(fileIdd, out pSizeOnDisk, out pchFolder, 255, out punTimeStamp))
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(pchFolder + Path.DirectorySeparatorChar + "name.xml"))
                {
                    xmlDoc.LoadXml(File.ReadAllText(pchFolder + Path.DirectorySeparatorChar + "name.xml"));

                    XmlNode command = xmlDoc.SelectSingleNode("text/name");
                    string name = command.InnerText;
                    if (name == languageFolders[language])
                    {
                        fileID = fileIdd;
                        isFirstRelease = false;
                        break;
                    }
                }
            }
        }
        Debug.Log(fileID.ToString());
        //overwrite name.xml
        XmlWriterSettings xmlSettings = new XmlWriterSettings();
        xmlSettings.NewLineOnAttributes = true;
        xmlSettings.Indent = true;

        XmlWriter xmlWriter = XmlWriter.Create(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" 
            + Path.DirectorySeparatorChar + languageFolders[language] + Path.DirectorySeparatorChar + "name.xml", xmlSettings);

        //write start element
        xmlWriter.WriteStartDocument();

        xmlWriter.WriteStartElement("text");
        xmlWriter.WriteStartElement("name");
        xmlWriter.WriteString(languageFolders[language]);
        xmlWriter.WriteEndElement();

        xmlWriter.WriteEndElement();

        xmlWriter.WriteEndDocument();


        xmlWriter.Close();
        UGCUpdateHandle = SteamUGC.StartItemUpdate(SteamUtils.GetAppID(), fileID);
        SteamUGC.SetItemTitle(UGCUpdateHandle, "Language - " + languageFolders[language]);
        SteamUGC.SetItemDescription(UGCUpdateHandle, "Language pack for the game");
        string previewFile = Application.streamingAssetsPath + Path.DirectorySeparatorChar + "LanguageIcon.jpg";
        SteamUGC.SetItemPreview(UGCUpdateHandle, previewFile);
        //call onUploadItem(SubmitItemUpdateResult_t pCallback, bool bIOFailure) in the callback
        SteamUGC.SetItemUpdateLanguage(UGCUpdateHandle, languageFolders[language]);
        string metaData = "AuthorID = " + SteamUser.GetSteamID().ToString() + "\n" + "UploadID = " + fileID.ToString();
        SteamUGC.SetItemMetadata(UGCUpdateHandle, metaData);
        //set kev value tags
        SteamUGC.AddItemKeyValueTag(UGCUpdateHandle, "Author", SteamFriends.GetPersonaName());
        IList<string> tags = new List<string>();
        tags.Add("Language");
        SteamUGC.SetItemTags(UGCUpdateHandle, tags);
        SteamUGC.SetItemVisibility(UGCUpdateHandle, ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityPublic);
        SteamUGC.SetItemContent(UGCUpdateHandle, Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" 
            + Path.DirectorySeparatorChar + languageFolders[language] + Path.DirectorySeparatorChar);
        Debug.Log("uploadign " + SteamUGC.GetItemState(fileID));
        SteamAPICall_t handle = SteamUGC.SubmitItemUpdate(UGCUpdateHandle, isFirstRelease ? "Initial Release" : "Language Pack Update");
        SteamFriends.ActivateGameOverlayToWebPage("steam://url/CommunityFilePage/" + fileID.ToString());
        UploadItemResult.Set(handle);
        Debug.Log("setting");
    }
    public void UploadLanguage()
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        SteamAPICall_t handle = SteamUGC.CreateItem(SteamUtils.GetAppID(), EWorkshopFileType.k_EWorkshopFileTypeFirst);
        itemUploading = true;
        CreateLanguageResult.Set(handle);
    }
    void OnCreateSprite(CreateItemResult_t pCallback, bool bIOFailure)
    {
        Debug.Log("on create sprite");
        bool isFirstRelease = true;
        if (!SteamManager.Initialized)
        {
            return;
        }

        if (bIOFailure || pCallback.m_eResult != EResult.k_EResultOK)
        {
            Debug.Log("Cannot upload.");
            uploadResult = pCallback.m_eResult;
            itemUploading = false;
            return;
        }


        Debug.Log("Attempting to upload");
        // Now we have a file id we can update the item with our content

        PublishedFileId_t fileID = pCallback.m_nPublishedFileId;
        uint numSubbedItems = SteamUGC.GetNumSubscribedItems();
        PublishedFileId_t[] fileIds = new PublishedFileId_t[255];
        SteamUGC.GetSubscribedItems(fileIds, numSubbedItems);

        foreach (PublishedFileId_t fileIdd in fileIds)
        {
            ulong pSizeOnDisk;
            string pchFolder;
            uint punTimeStamp;
            //get path to item files
            if (SteamUGC.GetItemInstallInfo(fileIdd, out pSizeOnDisk, out pchFolder, 255, out punTimeStamp))
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(pchFolder + Path.DirectorySeparatorChar + "name.xml"))
                {
                    xmlDoc.LoadXml(File.ReadAllText(pchFolder + Path.DirectorySeparatorChar + "name.xml"));

                    XmlNode command = xmlDoc.SelectSingleNode("text/name");
                    string name = command.InnerText;
                    if (name == spriteFolders[spriteSet])
                    {
                        fileID = fileIdd;
                        isFirstRelease = false;
                        break;
                    }
                }
            }
        }
        Debug.Log(fileID.ToString());
        //overwrite name.xml
        XmlWriterSettings xmlSettings = new XmlWriterSettings();
        xmlSettings.NewLineOnAttributes = true;
        xmlSettings.Indent = true;
        Debug.Log("about to create file");
        XmlWriter xmlWriter = XmlWriter.Create(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "SpriteCollections" 
            + Path.DirectorySeparatorChar + spriteFolders[spriteSet] + Path.DirectorySeparatorChar + "name.xml", xmlSettings);
        Debug.Log("file created");
        //write start element
        xmlWriter.WriteStartDocument();

        xmlWriter.WriteStartElement("text");
        xmlWriter.WriteStartElement("name");
        xmlWriter.WriteString(spriteFolders[spriteSet]);
        xmlWriter.WriteEndElement();

        xmlWriter.WriteEndElement();

        xmlWriter.WriteEndDocument();

        xmlWriter.Close();
        Debug.Log("file closed");
        UGCUpdateHandle = SteamUGC.StartItemUpdate(SteamUtils.GetAppID(), fileID);
        Debug.Log(spriteFolders[spriteSet] + " " + spriteSet + " " + spriteFolders.Length);
        SteamUGC.SetItemTitle(UGCUpdateHandle, "Sprite Set - " + spriteFolders[spriteSet]);
        SteamUGC.SetItemDescription(UGCUpdateHandle, "Custom sprites for your game!");
        //call onUploadItem(SubmitItemUpdateResult_t pCallback, bool bIOFailure) in the callback
        string previewFile = Application.streamingAssetsPath + Path.DirectorySeparatorChar + "SpriteIcon.jpg";
        SteamUGC.SetItemPreview(UGCUpdateHandle, previewFile);
        string metaData = "AuthorID = " + SteamUser.GetSteamID().ToString() + "\n" + "UploadID = " + fileID.ToString();
        SteamUGC.SetItemMetadata(UGCUpdateHandle, metaData);
        IList<string> tags = new List<string>();
        tags.Add("Custom Sprites");
        SteamUGC.SetItemTags(UGCUpdateHandle, tags);
        SteamUGC.SetItemUpdateLanguage(UGCUpdateHandle, languageFolders[language]);
        //set kev value tags
        SteamUGC.AddItemKeyValueTag(UGCUpdateHandle, "Author", SteamFriends.GetPersonaName());
        SteamUGC.SetItemVisibility(UGCUpdateHandle, ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityPublic);
        SteamUGC.SetItemContent(UGCUpdateHandle, Application.streamingAssetsPath + Path.DirectorySeparatorChar + "SpriteCollections" 
            + Path.DirectorySeparatorChar + spriteFolders[spriteSet] + Path.DirectorySeparatorChar);
        Debug.Log("is first relase" + isFirstRelease);
        SteamAPICall_t handle = SteamUGC.SubmitItemUpdate(UGCUpdateHandle, isFirstRelease ? "InitialRelease" : "Sprite Pack Update");
        SteamFriends.ActivateGameOverlayToWebPage("steam://url/CommunityFilePage/" + fileID.ToString());
        UploadItemResult.Set(handle);
    }
    public void UploadSprite()
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        SteamAPICall_t handle = SteamUGC.CreateItem(SteamUtils.GetAppID(), EWorkshopFileType.k_EWorkshopFileTypeFirst);
        itemUploading = true;
        CreateSpriteResult.Set(handle);
    }

	public UGCUpdateHandle_t GetCurrentItem()
	{
		return UGCUpdateHandle;
	}

	public bool isItemUploading()
	{
		return itemUploading;
	}

    public EResult getUploadResult()
    {
        return uploadResult;
    }
    public void onUploadItem(SubmitItemUpdateResult_t pCallback, bool bIOFailure)
	{
        if (!SteamManager.Initialized)
        {
            return;
        }
        uploadResult = pCallback.m_eResult;
        Debug.Log("upload result " + pCallback.m_eResult);
		if (pCallback.m_eResult == EResult.k_EResultOK)
		{
			Debug.Log("Item uploaded!");
		}
		else
		{
			Debug.Log("Upload failed: Error code " + pCallback.m_eResult.ToString());
		}

        itemUploading = false;
	}

    //levelName ONLY for editor
    public void Save(string levelName = "level")
    {
        BinaryFormatter bf = new BinaryFormatter();
        if(!Directory.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar + levelName))
        {
            Directory.CreateDirectory(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar + levelName);
        }
        FileStream file = File.Create(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar 
            + levelName + Path.DirectorySeparatorChar + levelName + ".dat");
        data = new LevelData();
        populateData();
        bf.Serialize(file, data);
        file.Close();
    }
    //called by load button in level select, and called by score continue button
    public void LoadButton()
    {
        string path = "CustomLevels" + Path.DirectorySeparatorChar;
        Load(levelName, path);

    }
    //path can be StandardLevels (gets handled), editor, custom level path, or nothing
	public void Load(string levelName = "level", string filePath = "")
    {
        if (manager == null)
        {
            manager = GameObject.Find("GameManager").GetComponent<GameManager>();
        }
        Debug.Log("level name " + levelName);
        if(filePath == "StandardLevels" + Path.DirectorySeparatorChar || filePath == "Editor" )
        {
            BinaryFormatter bff = new BinaryFormatter();
            TextAsset bytes;
            if(filePath == "Editor")
            {
                bytes = Resources.Load("EditorOverview") as TextAsset;
            }
            else
            {
                bytes = Resources.Load("StandardLevels/" + levelName) as TextAsset;
            }

            MemoryStream ms = new MemoryStream(bytes.bytes);
            data = (LevelData)bff.Deserialize(ms);
            GameObject.Find("Timer").GetComponent<Timer>().init();
        }
        else if (filePath == "CustomLevels" + Path.DirectorySeparatorChar)
        {
            if (File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + filePath + levelName + Path.DirectorySeparatorChar + levelName + ".dat"))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new SaveBinder();
                string path = Application.streamingAssetsPath + Path.DirectorySeparatorChar + filePath + levelName + Path.DirectorySeparatorChar + levelName + ".dat";
                FileStream file = File.Open(path, FileMode.Open);
                data = (LevelData)bf.Deserialize(file);
                GameObject.Find("Timer").GetComponent<Timer>().init();
                file.Close();
            }
        }
        else
        {
            if (File.Exists(filePath + levelName + ".dat"))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new SaveBinder();
                string path = filePath + levelName + ".dat";
                FileStream file = File.Open(path, FileMode.Open);
                data = (LevelData)bf.Deserialize(file);
                GameObject.Find("Timer").GetComponent<Timer>().init();
                file.Close();
            }
        }
        manager.levelName = levelName;
	}

	public int populateLevelInfo()//populates a list called levels with the names of the custom levels found
	{
		int numberOfLevels = 0;
		levels.Clear ();
		DirectoryInfo root = new DirectoryInfo(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "CustomLevels" + Path.DirectorySeparatorChar);
		DirectoryInfo[] directories = root.GetDirectories();

		for (int directory = 0; directory < directories.Length; ++directory){
			FileInfo[] files = directories[directory].GetFiles();
			
			for (int file = 0;  file < files.Length; ++file){
				if(files[file].Extension == ".dat")
				{
					numberOfLevels++;
					string fileName = files[file].Name.Split('.')[0];
					levels.Add(fileName);
				}
			}
		}
		return numberOfLevels;
	}

	//populate level select screens with level names
	public void setUpSelectables(){
		if(contentsList == null){
			contentsList = new List<GameObject>();
		}
		foreach (GameObject oldContents in contentsList) {
			Destroy (oldContents);
		}
		contentsList.Clear ();
		int numberOfLevels = populateLevelInfo ();
		for (int levelNumber = 0; levelNumber < numberOfLevels; levelNumber++) {
			GameObject template = Resources.Load ("ContentsObject") as GameObject;
			GameObject levelContents = Instantiate (template, transform.position, transform.rotation);
			levelContents.transform.localPosition = new Vector3 (0f, - 12f - (24f * levelNumber), 0f);
			levelContents.transform.localScale = new Vector3 (1f, 1f, 1f);
			levelContents.transform.Find ("Text").GetComponent<Text> ().text = levels [levelNumber];
			contentsList.Add (levelContents);
		}
	}

	public void SavePlayerData()
	{
        string name = "playerData19c.dat";
        if (SteamManager.Initialized)
        {                                              
            name = SteamUser.GetSteamID().m_SteamID + ".dat";
        }
		if (cheatsave)
		{
			name = "cheatData.dat";
		}
		BinaryFormatter bf = new BinaryFormatter ();
        FileStream file = File.Create (Application.persistentDataPath + Path.DirectorySeparatorChar + "PlayerData" + Path.DirectorySeparatorChar + name);
		playerData = new PlayerData ();
		//level cleared has how many times a level was completed
		if(levelsCleared == null){
			levelsCleared = new ObscuredInt[totalLevels];
			for (int index = 0; index < totalLevels; ++index){
				levelsCleared [index] = 0;
			}
		}
		if(rewardsGiven == null){
			rewardsGiven = new ObscuredInt[totalLevels];
			for (int index = 0; index < totalLevels; ++index){
				rewardsGiven[index] = 0;
			}
		}
		if(previousHighs == null){
			previousHighs = new ObscuredLong[totalLevels];
			for (int index = 0; index < totalLevels; ++index){
				previousHighs[index] = 0;
			}
		}
        playerData.grayscale = grayscale;

        playerData.previousHigh = previousHighs;
		playerData.levelsCleared = levelsCleared;
		playerData.rewardsGiven = rewardsGiven;
		playerData.spinsGiven = spinsGiven;
		playerData.defeated = defeated;
		playerData.totalCharge = totalCharge;
		playerData.totalCharge = totalCharge;
		playerData.customLevelSaved = customLevelSaved;
		playerData.customLevelPlayed = customLevelPlayed;
		playerData.showSlider = showSlider;
		playerData.showSigns = showSigns;
		if(UITotals == null){
			UITotals = new ObscuredInt[27];
			for (int Uindex = 0; Uindex < UITotals.Length; ++Uindex){
				UITotals[Uindex] = 0;
			}
		}
		//save wasd droid keys etc

		if(droidKeys == null){
			droidKeys = new KeyCode[10];
			droidKeys[0] = KeyCode.Alpha1;
			droidKeys[1] = KeyCode.Alpha2;
			droidKeys[2] = KeyCode.Alpha3;
			droidKeys[3] = KeyCode.Alpha4;
			droidKeys[4] = KeyCode.Alpha5;
			droidKeys[5] = KeyCode.Alpha6;
			droidKeys[6] = KeyCode.Alpha7;
			droidKeys[7] = KeyCode.Alpha8;
			droidKeys[8] = KeyCode.Alpha9;
			droidKeys[9] = KeyCode.Alpha0;
		}

		playerData.UITotals = UITotals;
		playerData.previousTotal = previousTotal;


		playerData.musicVolume = musicVolume;
		playerData.sfxVolume = sfxVolume;
		playerData.voiceVolume = voiceVolume;

		playerData.bloodOn = bloodOn;
		playerData.useController = useController;
		playerData.language = language;
		playerData.spriteSet = spriteSet;

		playerData.droidKeys = droidKeys;
		playerData.leftKey = leftKey;
		playerData.rightKey = rightKey;
		playerData.upKey = upKey;
		playerData.downKey = downKey;
		playerData.menuKey = menuKey;
		playerData.launchHook = launchHook;
		playerData.useItem = useItem;
		playerData.callDroid = callDroid;
		playerData.stratCamKey = stratCamKey;
		playerData.cancelBuilding = cancelBuilding;
		playerData.cameraSpin = cameraSpin;
		playerData.spinnerKey = spinnerKey;

		playerData.droidbutton1 = droidbutton1;
		playerData.droidbutton2 = droidbutton2;
		playerData.droidbutton3 = droidbutton3;
		playerData.droidbutton4 = droidbutton4;
		playerData.droidbutton5 = droidbutton5;
		playerData.spinnerButton = spinnerButton;
		playerData.stratCamButton = stratCamButton;
		playerData.hookButton = hookButton;
		playerData.flipDroids = flipDroids;
		playerData.confirmButton = confirmButton;
		playerData.cancelButton = cancelButton;
		playerData.cameraButton = cameraButton;

		playerData.hostSpoken = hostSpoken;



		bf.Serialize (file, playerData);
		file.Close ();

	}

	//saving resolution, quality and fullscreen to files
	private void saveGraphicData()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + Path.DirectorySeparatorChar + "VideoData.dat");
		GraphicsData graphicData = new GraphicsData ();

		graphicData.fullscreen = fullscreen;

		graphicData.resolutionMode = resolutionMode;

		graphicData.detailLevel = detailLevel;

		graphicData.vSync = vSync;
		bf.Serialize (file, graphicData);
		file.Close ();
	}

	public void LoadGraphicData(bool setRes = false)
	{
		string path = Application.persistentDataPath + Path.DirectorySeparatorChar + "VideoData.dat";
		if (File.Exists (path)) {
			BinaryFormatter bf = new BinaryFormatter ();
			using (FileStream file = File.Open (path, FileMode.Open)) {
				graphicsData = (GraphicsData)bf.Deserialize(file);
			}

			fullscreen = graphicsData.fullscreen;

			resolutionMode = graphicsData.resolutionMode;

			detailLevel = graphicsData.detailLevel;

			vSync = graphicsData.vSync;
			if (resolutionMode >= Screen.resolutions.Length || resolutionMode < 0)
			{
				resolutionMode = 0;
			}
			if(setRes)
			{
				Screen.SetResolution(Screen.resolutions[resolutionMode].width, Screen.resolutions[resolutionMode].height, fullscreen);
			}
			QualitySettings.vSyncCount = vSync ? 1 : 0;

			QualitySettings.SetQualityLevel(detailLevel);
		} else {
			fullscreen = true;
			resolutionMode = 0;
			for (int index = 0; index < Screen.resolutions.Length; ++index){
				if(Screen.currentResolution.width == Screen.resolutions[index].width){
					if(Screen.currentResolution.height == Screen.resolutions[index].height){
						resolutionMode = index;
					}
				}
			}
			vSync = true;
			QualitySettings.SetQualityLevel(QualitySettings.names.Length-1);
			detailLevel = QualitySettings.names.Length-1;
		QualitySettings.vSyncCount = vSync ? 1 : 0;

		}	

	}

	public void ToggleCheatMode()
	{
		LoadPlayerData();
	}

	//loads PlayerData.dat, if it doesn't exist, it loads defaults into playerData
	//data not saved in PlayerData.dat is handled in preset section
	//loads levelData into appropriate arrays
    public void LoadPlayerData(){
        string name = "playerData19c.dat";
        if (SteamManager.Initialized)
        {
            CSteamID userID = SteamUser.GetSteamID();
            name = userID.m_SteamID + ".dat";
        }
		if (cheatsave)
		{
			name = "cheatData.dat";
		}
		string path = Application.persistentDataPath + Path.DirectorySeparatorChar + "PlayerData" + 
			Path.DirectorySeparatorChar + name;
		if (File.Exists (path)) {
			BinaryFormatter bf = new BinaryFormatter ();
			using (FileStream file = File.Open (path, FileMode.Open)) {
				playerData = (PlayerData)bf.Deserialize(file);
			}
            grayscale = playerData.grayscale;
			//load previousTotal
			previousTotal = playerData.previousTotal;
			//load UITotals
			UITotals = playerData.UITotals;
			//Load Update
			if(UITotals.Length < 27){
				UITotals = new ObscuredInt[27];
				for (int index = 0; index < playerData.UITotals.Length; ++index){
					UITotals[index] = playerData.UITotals[index];
				}
			}
			//fill new additions (added to 1.4 version)
			totalConsumables = 0;
			totalCharge = playerData.totalCharge;

			if(UITotals == null){
				UITotals = new ObscuredInt[27];
				for (int Uindex = 0; Uindex < UITotals.Length; ++Uindex){
					UITotals[Uindex] = 0;
				}

			}
			for (int i = 0; i < UITotals.Length; ++i)
            {                
                totalConsumables += UITotals[i];
            }
			if (UIPresets != null && UIPresets.Length > 0)
			{
            	//only load special ones
            	for(int i = 22; i < UITotals.Length; ++i)
            	{
            		UIPresets[i] = UITotals[i];
            	}
			}
			//Load previous highs
			previousHighs = playerData.previousHigh;
			//load lives or not
			defeated = playerData.defeated;
			//load total charge
			if(playerData.totalCharge != null)
			{
				totalCharge = playerData.totalCharge;
			}
			else
			{
				totalCharge = 0;
			}
			//set variables for custom levels
			customLevelSaved = playerData.customLevelSaved;
			customLevelPlayed = playerData.customLevelPlayed;

			//add levelValue to previousHighs if none exists
			if(previousHighs == null){
				previousHighs = new ObscuredLong[totalLevels];
				for (int index = 0; index < totalLevels; ++index){
					previousHighs[index] = 0;
				}
			}
			//load levelsCleared
			//level cleared has how many times a level was completed
			levelsCleared = playerData.levelsCleared;
			if(levelsCleared == null){
				levelsCleared = new ObscuredInt[totalLevels];
				for (int index = 0; index < totalLevels; ++index){
					levelsCleared[index] = 0;
				}
			}
			rewardsGiven = playerData.rewardsGiven;
			if(rewardsGiven == null){
				rewardsGiven = new ObscuredInt[totalLevels];
				for (int index = 0; index < totalLevels; ++index){
					rewardsGiven[index] = 0;
				}
			}
			spinsGiven = playerData.spinsGiven;
			if(spinsGiven == null){
				spinsGiven = new ObscuredInt[totalLevels];
				for (int index = 0; index < totalLevels; ++index){
					spinsGiven[index] = 0;
				}
			}

			if(manager == null){
				manager = GameObject.Find("GameManager").GetComponent<GameManager>();
			}


			//set volume
			musicVolume = playerData.musicVolume;
			sfxVolume = playerData.sfxVolume;
			voiceVolume = playerData.voiceVolume;

			bloodOn = playerData.bloodOn;
			useController = playerData.useController;

			hostSpoken = playerData.hostSpoken;

			language = playerData.language;
			spriteSet = playerData.spriteSet;
			showSlider = playerData.showSlider;
			showSigns = playerData.showSigns;
			mixer.SetFloat("musicVolume", Mathf.Sqrt(Mathf.Sqrt((float)musicVolume)) * musicRange + minMusic);
			mixer.SetFloat("sfxVolume", Mathf.Sqrt(Mathf.Sqrt((float)sfxVolume)) * sfxRange + minSfx);
			mixer.SetFloat("voiceVolume", Mathf.Sqrt(Mathf.Sqrt((float)voiceVolume)) * voiceRange + minVoice);

            droidKeys = playerData.droidKeys;
			leftKey = playerData.leftKey;
			rightKey = playerData.rightKey;
			upKey = playerData.upKey;
			downKey = playerData.downKey;
			menuKey = playerData.menuKey;
			launchHook = playerData.launchHook;
			useItem = playerData.useItem;
			callDroid = playerData.callDroid;
			stratCamKey = playerData.stratCamKey;
			cancelBuilding = playerData.cancelBuilding;
			cameraSpin = playerData.cameraSpin;
			spinnerKey = playerData.spinnerKey;

			droidbutton1 = playerData.droidbutton1;
			droidbutton2 = playerData.droidbutton2;
			droidbutton3 = playerData.droidbutton3;
			droidbutton4 = playerData.droidbutton4;
			droidbutton5 = playerData.droidbutton5;
			spinnerButton = playerData.spinnerButton;
			stratCamButton = playerData.stratCamButton;
			hookButton = playerData.hookButton;
			flipDroids = playerData.flipDroids;
			confirmButton = playerData.confirmButton;
			cancelButton = playerData.cancelButton;
			cameraButton = playerData.cameraButton;
            //if droidKeys is null, then it's the first initialisation of a save
            if(playerData.droidKeys == null)
            {
                defaultControls();
            }




			LoadGraphicData();

		} else { //loads defaults
			firstTimeGamePlayed = true;
			previousTotal = 0;
			UITotals = new ObscuredInt[27];
			for (int index = 0; index < UITotals.Length; ++index){
				UITotals[index] = 0;
				if(cheatsave)
				{
					UITotals[index] = 5;
				}
			}

			musicVolume = 1.0f;
			sfxVolume = 1.0f;
			voiceVolume = 0.9f;
			//load into mixer
			mixer.SetFloat("musicVolume", Mathf.Sqrt(Mathf.Sqrt((float)musicVolume)) * musicRange + minMusic);
			mixer.SetFloat("sfxVolume", Mathf.Sqrt(Mathf.Sqrt((float)sfxVolume)) * sfxRange + minSfx);
			mixer.SetFloat("voiceVolume", Mathf.Sqrt(Mathf.Sqrt((float)voiceVolume)) * voiceRange + minVoice);
			bloodOn = true;
			useController = false;
			//this is where the intro dialog thing occurs
			hostSpoken = 0;
			language = ENGLISH;
			spriteSet = 0;
			showSlider = true;
			showSigns = true;
			if(cheatsave)
			{
				hostSpoken = totalLevels;
			}
			if(levelsCleared == null){
				levelsCleared = new ObscuredInt[totalLevels];
				for (int index = 0; index < totalLevels; ++index){
					levelsCleared[index] = 0;
					if(cheatsave && index < totalLevels - 1)
					{
						levelsCleared[index] = 1;
					}
				}
			}
			if(rewardsGiven == null){
				rewardsGiven = new ObscuredInt[totalLevels];
				for (int index = 0; index < totalLevels - 1; ++index){
					rewardsGiven[index] = 0;
					if(cheatsave && index < totalLevels - 1)
					{
						rewardsGiven[index] = 1;
					}
				}
			}
			if(spinsGiven == null){
				spinsGiven = new ObscuredInt[totalLevels];
				for (int index = 0; index < totalLevels - 1; ++index){
					spinsGiven[index] = 0;
					if(cheatsave && index < totalLevels - 1)
					{
						spinsGiven[index] = 1;
					}
				}
			}
			if(previousHighs == null){
				previousHighs = new ObscuredLong[totalLevels];
				for (int index = 0; index < totalLevels; ++index){
					previousHighs[index] = 0;
				}
			}
			totalCharge = 0;
			defeated = false;
			customLevelSaved = false;
			customLevelPlayed = false;



			defaultControls();//sets all keyboard and controller buttons


			SavePlayerData ();
		}
		if(spriteFolders == null)
		{
			spriteSet = 0;
		}
		else if(spriteSet >= spriteFolders.GetLength(0))
		{
			spriteSet = 0;
		}
        if(languageFolders == null)
        {
            language = 0;
        }
        else if(language >= languageFolders.GetLength(0))
		{
			language = ENGLISH;
		}
	}

	public void clearPlayerData()
	{
		
		ResetChallenges();
		for (int index = 0; index < 21; ++index){
			UITotals[index] = 0;
		}

		defaultControls();//sets all keyboard and controller buttons
	}

	public void ResetChallenges()
	{
		GameManager.failedWon = 0;
		//reset levels and challenges to default
		previousTotal = 0;
		hostSpoken = 0;
		defeated = false;
		levelsCleared = new ObscuredInt[totalLevels];

		for (int index = 0; index < totalLevels; ++index){
			levelsCleared[index] = 0;
		}
		spinsGiven = new ObscuredInt[totalLevels];

		for (int index = 0; index < totalLevels; ++index){
			spinsGiven[index] = 0;
		}

		for (int index = 0; index < totalLevels; ++index){
			previousHighs[index] = 0;
		}
	}

	public void defaultControls()
	{
	//control scheme default
		droidKeys = new KeyCode[10];
		droidKeys[0] = KeyCode.Alpha1;
		droidKeys[1] = KeyCode.Alpha2;
		droidKeys[2] = KeyCode.Alpha3;
		droidKeys[3] = KeyCode.Alpha4;
		droidKeys[4] = KeyCode.Alpha5;
		droidKeys[5] = KeyCode.Alpha6;
		droidKeys[6] = KeyCode.Alpha7;
		droidKeys[7] = KeyCode.Alpha8;
		droidKeys[8] = KeyCode.Alpha9;
		droidKeys[9] = KeyCode.Alpha0;
		upKey = KeyCode.W;
		downKey = KeyCode.S;
		leftKey = KeyCode.A;
		rightKey = KeyCode.D;
		menuKey = KeyCode.H;
		launchHook = KeyCode.Mouse1;
		useItem = KeyCode.Mouse0;
		callDroid = KeyCode.Mouse0;
		stratCamKey = KeyCode.Tab;
		cancelBuilding = KeyCode.Space;
		cameraSpin = KeyCode.Mouse0;
		spinnerKey = KeyCode.Q;

		droidbutton1 = "X";
		droidbutton2 = "A";
		droidbutton3 = "B";
		droidbutton4 = "Y";
		droidbutton5 = "RB";
		spinnerButton = "X";
		stratCamButton = "Y";
		hookButton = "RB";
		flipDroids = "B";
		confirmButton = "A";
		cancelButton = "B";
		cameraButton = "LB";
	}

	public ObscuredInt getSpinsGiven(int level)
	{
		if (level < totalLevels) 
		{
			return spinsGiven [level];
		}
		return 0;
	}
	public ObscuredInt getRewardsGiven(int level)
	{
		if (level < totalLevels) 
		{
			return rewardsGiven [level];
		}
		return 0;
	}
	public void rewardsCollected(int level)
	{
		rewardsGiven[level]++;
	}

	public ObscuredInt[] getConsumableAmount()
	{
		return UITotals;
	}
	public ObscuredInt[] getPresetConsumables()
	{
		return UIPresets;
	}
	public void useConsumable(int index)
	{
		UITotals [index]--;
		SavePlayerData ();
	}

	//add to consumable variable, saving only when asked
	public void addConsumable(int index, bool save = true)
	{
		UITotals [index]++;
		if (save) 
		{
			SavePlayerData ();
		}
	}

	public void setComsumable(int index, ObscuredInt value)
	{
		UITotals [index] = value;
	}

		
	//Level Data
	private void populateData(){
		saveLevelData ();
	}

	private void saveLevelData()
	{
		data.time = manager.time; //level time limit
		data.targetScore = (int)manager.targetScore; //target score / time / colloectable counter
		data.goal = manager.goal; //level goal type
		data.startPoint = manager.startPoint; 
		if(data.rewards == null)
		{
			data.rewards = new int[3];
		}
		if(data.presets == null)
		{
			data.presets = new ObscuredInt[21];
		}
	}

	public List<levelInfo> getLevelInfo(){
		return infoList;
	}

	//audio settings methods
	public void setMusicVolume(){
		musicVolume = GameObject.Find("OptionsScreen/Canvas/Background/AudioMenu/MusicVolume").GetComponent<Scrollbar>().value;
        mixer.SetFloat("musicVolume", Mathf.Sqrt(Mathf.Sqrt((float)musicVolume)) * musicRange + minMusic);
	}
	public void setSfxVolume(){
		sfxVolume = GameObject.Find("OptionsScreen/Canvas/Background/AudioMenu/SFXVolume").GetComponent<Scrollbar>().value;
        mixer.SetFloat("sfxVolume", Mathf.Sqrt(Mathf.Sqrt((float)sfxVolume)) * sfxRange + minSfx);
	}
	public void setVoiceVolume(){
		voiceVolume = GameObject.Find("OptionsScreen/Canvas/Background/AudioMenu/VoiceVolume").GetComponent<Scrollbar>().value;
        mixer.SetFloat("voiceVolume", Mathf.Sqrt(Mathf.Sqrt((float)voiceVolume)) * voiceRange + minVoice);
	}
	public Resolution[] getResolutions(){
		return Screen.resolutions;
	}
	//takes an increment value, 1 or -1 and works how you think it does
	public void setLanguage(int increment){
		language += increment;
		//calm down there
		if(language < 0)
		{
			language = languageFolders.Length - 1;
		}
		//trying to go too high? go home
		if(language >= languageFolders.Length)
		{
			language = 0;
		}
	}
	public void setSprites(int increment){
		
		spriteSet += increment;
		if(spriteSet < 0)
		{
			spriteSet = spriteFolders.Length - 1;
		}
		if(spriteSet >= spriteFolders.Length)
		{
			spriteSet = 0;
		}
	}

	//test the resolution, user can revert from their position
	public void testResolution(int index, int quality, bool testFullscreen, bool isVsync)
	{
		Screen.SetResolution (Screen.resolutions[index].width, Screen.resolutions[index].height, testFullscreen);
        QualitySettings.vSyncCount = isVsync ? 1 : 0;
        QualitySettings.SetQualityLevel (quality);
	}

	public void toggleBlood()
	{
		bloodOn = !bloodOn;
	}

    public void toggleGrayScale()
    {
        grayscale = !grayscale;
    }

    public void toggleController()
	{
		useController = !useController;
		if(GameObject.Find("ControlPanel") != null)
		{
			GameObject.Find ("ControlPanel").SetActive (false);
		}
		manager.mouseCursor.GetComponent<Renderer>().enabled = !useController;
	}
	//if new detail Level or resolution, revert to old detail level or res if cancel is pressed
	public void revertGraphicsSettings()
	{
		Screen.SetResolution (Screen.resolutions[resolutionMode].width, Screen.resolutions[resolutionMode].height, fullscreen);
		QualitySettings.SetQualityLevel (detailLevel);
		QualitySettings.vSyncCount = vSync ? 1 : 0;
	}

	//applies various graphics settings to game
	public void confirmGraphicsSettings(int resolution, int quality, bool isFullscreen, bool isVsync)
	{
		resolutionMode = resolution;
		detailLevel = quality;
		fullscreen = isFullscreen;
		vSync = isVsync;
		saveGraphicData ();
	}

    //CALLBACKS

    CallResult<CreateItemResult_t> CreateLevelResult;
    CallResult<CreateItemResult_t> CreateLanguageResult;
    CallResult<CreateItemResult_t> CreateSpriteResult;
    CallResult<SubmitItemUpdateResult_t> UploadItemResult;
    UGCUpdateHandle_t UGCUpdateHandle;
    bool itemUploading;
    EResult uploadResult;
}
