/*
 * Loads Unity assets through Resources and keeps one dictionary per asset kind (icons, effects,
 * enemies, skills, audio), so each such path is loaded at most once per run. The single instance
 * is built eagerly, and its constructor maps each MapType to a background texture path. Init
 * preloads the magic-circle trigger effects. Effects are returned as fresh instances, while the
 * other cached loaders hand back the shared cached asset itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager
{
    private static ResourceManager instance = new ResourceManager();
    public static ResourceManager Instance => instance;
    private readonly Dictionary<string, Texture2D> cachedResourceDic = new Dictionary<string, Texture2D>();
    private readonly Dictionary<MapType, string> mapResourcePathDic = new Dictionary<MapType, string>();

    private readonly Dictionary<string, GameObject> cachedEffectDic = new Dictionary<string, GameObject>();
    private readonly Dictionary<string, GameObject> cachedEnemyDic = new Dictionary<string, GameObject>();
    private readonly Dictionary<string, SkillMono> cachedSkillDic = new Dictionary<string, SkillMono>();
    private readonly Dictionary<string, AudioClip> cachedAudioClip = new Dictionary<string, AudioClip>();

    private ResourceManager()
    {
        mapResourcePathDic.Add(MapType.Field, "Background/Field");
        mapResourcePathDic.Add(MapType.Desert, "Background/Desert");
        mapResourcePathDic.Add(MapType.SnowMountain, "Background/Snow_Mountain");
        mapResourcePathDic.Add(MapType.Cave, "Background/Cave");
        mapResourcePathDic.Add(MapType.LavaCave, "Background/Lava_Cave");
    }

    public void Init()
    {
        Preload();
    }
    private void Preload()
    {
        PreloadEffect(ResourceConst.WATER_SKILL_TRIGGER);
        PreloadEffect(ResourceConst.STONE_SKILL_TRIGGER);
        PreloadEffect(ResourceConst.FIRE_SKILL_TRIGGER);
        PreloadEffect(ResourceConst.DEFENSE_SKILL_TRIGGER);
        PreloadEffect(ResourceConst.FINAL_SKILL_TRIGGER);
    }

    /// <summary>
    /// Skips paths already cached, so calling Init twice does not throw on duplicate keys.
    /// </summary>
    private void PreloadEffect(string path)
    {
        if (!cachedEffectDic.ContainsKey(path))
        {
            cachedEffectDic.Add(path, Resources.Load<GameObject>(path));
        }
    }

    public Texture2D LoadIcon(string path)
    {
        if (cachedResourceDic.ContainsKey(path))
        {
            return cachedResourceDic[path];
        }
        else
        {
            // A missing asset loads as null, and that null is cached, so later calls return null
            // without retrying.
            var go = Resources.Load<Texture2D>(path);
            cachedResourceDic.Add(path, go);

            return go;
        }
    }

    public Texture2D LoadMap(MapType mapType)
    {
        // Map paths come from the table filled in by the constructor, and a MapType without an
        // entry returns null. Each call goes to Resources.Load again, because map textures are not
        // kept in a dictionary.
        if (mapResourcePathDic.ContainsKey(mapType))
        {
            return Resources.Load<Texture2D>(mapResourcePathDic[mapType]);
        }

        return null;
    }

    public GameObject LoadEffect(string path, Vector3 position, Quaternion rotation)
    {
        GameObject go = null;
        // This lazy path mirrors PreloadEffect, so effects still load even if Init was never
        // called.
        if (cachedEffectDic.ContainsKey(path))
        {
            go = cachedEffectDic[path];
        }
        else
        {
            go = Resources.Load<GameObject>(path);
            cachedEffectDic.Add(path, go);
        }

        // Each call returns a new instance of the cached prefab and leaves the prefab in the cache
        // unchanged. If the path loaded as null, Instantiate throws.
        return Object.Instantiate(go, position, rotation);
    }

    public GameObject LoadEnemy(string path)
    {
        GameObject go = null;
        if (cachedEnemyDic.ContainsKey(path))
        {
            go = cachedEnemyDic[path];
        }
        else
        {
            // Returns the cached prefab itself, not a copy.
            go = Resources.Load<GameObject>(path);
            cachedEnemyDic.Add(path, go);
        }

        return go;
    }

    public SkillMono LoadSKill(string path)
    {
        SkillMono mono = null;
        if (cachedSkillDic.ContainsKey(path))
        {
            mono = cachedSkillDic[path];
        }
        else
        {
            mono = Resources.Load<SkillMono>(path);
            cachedSkillDic.Add(path, mono);
        }

        return mono;
    }

    public AudioClip LoadAudio(string path)
    {
        AudioClip audioClip = null;
        if (cachedAudioClip.ContainsKey(path))
        {
            audioClip = cachedAudioClip[path];
        }
        else
        {
            audioClip = Resources.Load<AudioClip>(path);
            cachedAudioClip.Add(path, audioClip);
        }

        return audioClip;
    }
    public void UnloadAsset()
    {
        Resources.UnloadUnusedAssets();
    }
}
