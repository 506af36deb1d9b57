/*
 * Swaps two reference atlases for resolution variants loaded from Resources, chosen by screen
 * height. Awake maps the two inspector lists to atlas numbers 1 and 2. Then, outside the editor or
 * when disableInEditor is off, it records the screen size and loads a variant for each reference
 * atlas. A loaded variant becomes that atlas's replacement; a failed lookup logs an error and
 * leaves the atlas unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AtlasSwitcher : MonoBehaviour
{
    private const string AtlasPathPattern = "Atlases/Atlas_{0}/{1}";

    public bool disableInEditor = true;

    public UIAtlas referenceAtlas_1;
    public UIAtlas referenceAtlas_2;

    public UIFont referenceFont64;
    public UIFont referenceFont128;

    public List<AtlasInfo> availableAtalses_1;
    public List<AtlasInfo> availableAtalses_2;

    public int screenHeight;
    public int screenWidth;

    private Dictionary<int, List<AtlasInfo>> _atlasVariations;

    private void Awake()
    {
        InitAtlasesDictionary();

        if (disableInEditor && Application.isEditor) return;

        screenHeight = Screen.height;
        screenWidth = Screen.width;

        InitReferenceSpriteAtlas(referenceAtlas_1, 1, screenHeight);
        InitReferenceSpriteAtlas(referenceAtlas_2, 2, screenHeight);
    }

    private void InitAtlasesDictionary()
    {
        _atlasVariations = new Dictionary<int, List<AtlasInfo>>
        {
            {1, availableAtalses_1},
            {2, availableAtalses_2}
        };
    }

    private void InitReferenceSpriteAtlas(UIAtlas referenceAtlas, int atlasNumber, int height)
    {
        var atlasResource = LoadSpriteAtlas(atlasNumber, height);
        // A null result, from no matching cut-off or nothing found at the path, keeps the current
        // replacement.
        if (atlasResource)
            referenceAtlas.replacement = atlasResource;
    }

    private UIAtlas LoadSpriteAtlas(int atlasNumber, int height)
    {
        return LoadAtlas(atlasNumber, height, AtlasPathPattern, typeof (UIAtlas)) as UIAtlas;
    }

    private UnityEngine.Object LoadAtlas(int atlasNumber, int height, string pathPattern, Type type)
    {
        // The dictionary holds the inspector list itself, so the sort below reorders that list in
        // place, with the highest cut-off first.
        var availableAtlases = _atlasVariations[atlasNumber];

        // sort list from the greatest number to the lowest
        availableAtlases.Sort((x1, x2) => x2.cutOffHeight - x1.cutOffHeight);

        foreach (var atlasInfo in availableAtlases)
        {
            // Example: cut-offs 1000, 600 and 0 with height 768: 1000 fails and 600 passes, so
            // that variant loads; a height equal to a cut-off does not pass it.
            if (height > atlasInfo.cutOffHeight)
            {
                var path = string.Format(pathPattern, atlasInfo.qualifier, atlasInfo.atlasName);
                Debug.Log(string.Format("Loading {0} {1} from path {2}", atlasInfo.qualifier, type, path));
                return Resources.Load(path, type);
            }
        }

        Debug.LogError("Loading atlas failed, atlas set to default");

        return null;
    }

    [Serializable]
    public class AtlasInfo
    {
        public int cutOffHeight;
        public string qualifier;
        public string atlasName;
    }
}
