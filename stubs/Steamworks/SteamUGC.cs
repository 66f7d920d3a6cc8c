// Stands in for Steamworks.NET's SteamUGC (Workshop): items kept in memory by the in-process Steam client;
// a submitted update goes through the upload stages over a few SteamAPI.RunCallbacks, then its content
// folder is copied to Application.persistentDataPath/workshop/<id> and the item is subscribed.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUGC
    {
        private sealed class Item
        {
            public ulong id;
            public string title = "", description = "", metadata = "", language, preview, folder;
            public List<string> tags = new List<string>();
            public List<KeyValuePair<string, string>> keyValueTags = new List<KeyValuePair<string, string>>();
            public ERemoteStoragePublishedFileVisibility visibility = ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityPrivate;
            public bool subscribed;
            public ulong size;
            public uint timeStamp;
        }

        private sealed class Update
        {
            public Item item;
            public string preview, content;
            public List<Action<Item>> changes = new List<Action<Item>>();
            public int stage; // 0: open, then one stage per RunCallbacks (see s_stages)
            public ulong total;
        }

        private static readonly EItemUpdateStatus[] s_stages =
        {
            EItemUpdateStatus.k_EItemUpdateStatusInvalid,
            EItemUpdateStatus.k_EItemUpdateStatusPreparingConfig,
            EItemUpdateStatus.k_EItemUpdateStatusPreparingContent,
            EItemUpdateStatus.k_EItemUpdateStatusUploadingContent,
            EItemUpdateStatus.k_EItemUpdateStatusUploadingContent,
            EItemUpdateStatus.k_EItemUpdateStatusUploadingContent,
            EItemUpdateStatus.k_EItemUpdateStatusUploadingContent,
            EItemUpdateStatus.k_EItemUpdateStatusUploadingPreviewFile,
            EItemUpdateStatus.k_EItemUpdateStatusCommittingChanges,
        };

        private static readonly List<Item> s_items = new List<Item>(); // id = index + 1
        private static readonly Dictionary<ulong, Update> s_updates = new Dictionary<ulong, Update>();
        private static ulong s_lastUpdate;

        private static Item Get(PublishedFileId_t id)
        {
            ulong i = id.m_PublishedFileId;
            return i >= 1 && i <= (ulong)s_items.Count ? s_items[(int)i - 1] : null;
        }

        /// <summary>
        /// nConsumerAppId and eFileType are ignored here, and creation always succeeds.
        /// </summary>
        public static SteamAPICall_t CreateItem(AppId_t nConsumerAppId, EWorkshopFileType eFileType)
        {
            return CallbackDispatcher.Call(() =>
            {
                s_items.Add(new Item { id = (ulong)s_items.Count + 1 });
                CreateItemResult_t created = new CreateItemResult_t();
                created.m_eResult = EResult.k_EResultOK;
                created.m_nPublishedFileId = new PublishedFileId_t((ulong)s_items.Count);
                return created;
            });
        }

        public static UGCUpdateHandle_t StartItemUpdate(AppId_t nConsumerAppId, PublishedFileId_t nPublishedFileID)
        {
            s_updates[++s_lastUpdate] = new Update { item = Get(nPublishedFileID) };
            return new UGCUpdateHandle_t(s_lastUpdate);
        }

        // The update of a handle that has not been submitted yet, else null.
        private static Update Open(UGCUpdateHandle_t handle)
        {
            Update update;
            s_updates.TryGetValue(handle.m_UGCUpdateHandle, out update);
            return update != null && update.stage == 0 ? update : null;
        }

        private static bool Stage(UGCUpdateHandle_t handle, Action<Item> change)
        {
            Update update = Open(handle);
            if (update != null)
            {
                update.changes.Add(change);
            }
            return update != null;
        }

        public static bool SetItemTitle(UGCUpdateHandle_t handle, string pchTitle)
        {
            return Stage(handle, item => item.title = pchTitle);
        }

        public static bool SetItemDescription(UGCUpdateHandle_t handle, string pchDescription)
        {
            return Stage(handle, item => item.description = pchDescription);
        }

        public static bool SetItemUpdateLanguage(UGCUpdateHandle_t handle, string pchLanguage)
        {
            return Stage(handle, item => item.language = pchLanguage);
        }

        public static bool SetItemMetadata(UGCUpdateHandle_t handle, string pchMetaData)
        {
            return Stage(handle, item => item.metadata = pchMetaData);
        }

        public static bool SetItemVisibility(UGCUpdateHandle_t handle, ERemoteStoragePublishedFileVisibility eVisibility)
        {
            return Stage(handle, item => item.visibility = eVisibility);
        }

        public static bool SetItemTags(UGCUpdateHandle_t updateHandle, IList<string> pTags)
        {
            List<string> tags = new List<string>(pTags);
            return Stage(updateHandle, item => item.tags = tags);
        }

        public static bool AddItemKeyValueTag(UGCUpdateHandle_t handle, string pchKey, string pchValue)
        {
            return Stage(handle, item => item.keyValueTags.Add(new KeyValuePair<string, string>(pchKey, pchValue)));
        }

        public static bool SetItemPreview(UGCUpdateHandle_t handle, string pszPreviewFile)
        {
            Update update = Open(handle);
            if (update != null)
            {
                update.preview = pszPreviewFile;
            }
            return Stage(handle, item => item.preview = pszPreviewFile);
        }

        public static bool SetItemContent(UGCUpdateHandle_t handle, string pszContentFolder)
        {
            Update update = Open(handle);
            if (update != null)
            {
                update.content = pszContentFolder;
            }
            return update != null;
        }

        /// <summary>
        /// pchChangeNote is ignored here; Steam stores it with the item's change history.
        /// </summary>
        public static SteamAPICall_t SubmitItemUpdate(UGCUpdateHandle_t handle, string pchChangeNote)
        {
            Update update = Open(handle);
            if (update == null)
            {
                return default(SteamAPICall_t); // invalid handle: no call
            }
            update.stage = 1;
            return CallbackDispatcher.Call(() => Advance(handle.m_UGCUpdateHandle, update));
        }

        // One stage per RunCallbacks; returns the result when the update is done, else null.
        private static object Advance(ulong handle, Update update)
        {
            if (++update.stage == 2)
            {
                // Config read: the item, its preview file and its content folder must exist.
                if (update.item == null || (update.preview != null && !File.Exists(update.preview))
                    || (update.content != null && !Directory.Exists(update.content)))
                {
                    return Finish(handle, EResult.k_EResultFileNotFound);
                }
                if (update.content != null)
                {
                    foreach (FileInfo file in new DirectoryInfo(update.content).GetFiles("*", SearchOption.AllDirectories))
                    {
                        update.total += (ulong)file.Length;
                    }
                }
            }
            if (update.stage < s_stages.Length)
            {
                return null;
            }
            Item item = update.item;
            foreach (Action<Item> change in update.changes)
            {
                change(item);
            }
            if (update.content != null)
            {
                item.folder = Application.persistentDataPath + "/workshop/" + item.id;
                if (Directory.Exists(item.folder))
                {
                    Directory.Delete(item.folder, true);
                }
                Copy(new DirectoryInfo(update.content), item.folder);
                item.size = update.total;
                item.timeStamp = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
            item.subscribed = true;
            return Finish(handle, EResult.k_EResultOK);
        }

        private static object Finish(ulong handle, EResult result)
        {
            s_updates.Remove(handle);
            SubmitItemUpdateResult_t submitted = new SubmitItemUpdateResult_t();
            submitted.m_eResult = result;
            return submitted;
        }

        private static void Copy(DirectoryInfo from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (FileInfo file in from.GetFiles())
            {
                file.CopyTo(Path.Combine(to, file.Name));
            }
            foreach (DirectoryInfo dir in from.GetDirectories())
            {
                Copy(dir, Path.Combine(to, dir.Name));
            }
        }

        public static EItemUpdateStatus GetItemUpdateProgress(UGCUpdateHandle_t handle, out ulong punBytesProcessed, out ulong punBytesTotal)
        {
            Update update;
            punBytesProcessed = 0;
            punBytesTotal = 0;
            if (!s_updates.TryGetValue(handle.m_UGCUpdateHandle, out update) || update.stage == 0)
            {
                return EItemUpdateStatus.k_EItemUpdateStatusInvalid;
            }
            EItemUpdateStatus status = s_stages[update.stage];
            punBytesTotal = update.total;
            // Content is hashed in one stage, then uploaded a quarter per stage.
            punBytesProcessed = status == EItemUpdateStatus.k_EItemUpdateStatusUploadingContent
                ? update.total * (ulong)(update.stage - 2) / 4 : update.total;
            return status;
        }

        public static uint GetNumSubscribedItems()
        {
            return (uint)s_items.FindAll(item => item.subscribed).Count;
        }

        public static uint GetSubscribedItems(PublishedFileId_t[] pvecPublishedFileID, uint cMaxEntries)
        {
            uint count = 0;
            foreach (Item item in s_items)
            {
                if (item.subscribed && count < cMaxEntries && count < pvecPublishedFileID.Length)
                {
                    pvecPublishedFileID[count++] = new PublishedFileId_t(item.id);
                }
            }
            return count;
        }

        /// <summary>
        /// cchFolderSize is ignored here, so the folder is never cut short; Steamworks.NET
        /// truncates it to that many characters.
        /// </summary>
        public static bool GetItemInstallInfo(PublishedFileId_t nPublishedFileID, out ulong punSizeOnDisk, out string pchFolder, uint cchFolderSize, out uint punTimeStamp)
        {
            Item item = Get(nPublishedFileID);
            bool installed = item != null && item.subscribed && item.folder != null;
            punSizeOnDisk = installed ? item.size : 0;
            pchFolder = installed ? item.folder : null;
            punTimeStamp = installed ? item.timeStamp : 0;
            return installed;
        }

        // EItemState flags: k_EItemStateSubscribed (1) | k_EItemStateInstalled (4).
        public static uint GetItemState(PublishedFileId_t nPublishedFileID)
        {
            Item item = Get(nPublishedFileID);
            if (item == null || !item.subscribed)
            {
                return 0;
            }
            return item.folder != null ? 5u : 1u;
        }
    }
}
