/*
 * Supplies the materials used to draw board elements and tiles, keyed by bubble color and, for
 * tiles, by the current level pack. Init fills three lookups from the inspector-assigned fields.
 * The getters only read those lookups, so Init must run before any of them or they hit null
 * dictionaries. Element materials are shared assets returned as they are. Each tile request builds
 * a fresh material from tileShader, a pack texture and a color tint.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;
using UnityEngine;

using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
	public class MaterialStorage : MonoSingleton<MaterialStorage>
	{
		/// <summary>
		/// Shader used for every material built by GetSolidTileMaterial and GetHoleTileMaterial.
		/// </summary>
		public Shader tileShader;
		
		/// <summary>
		/// Per-pack textures: each Tile texture feeds _tileTexturesSolid and each Hole texture
		/// feeds _tileTexturesHole in InitTileTextures.
		/// </summary>
		public Texture cityTileTexture;
		public Texture cityHoleTexture;
		public Texture factoryTileTexture;
		public Texture factoryHoleTexture;
		public Texture labTileTexture;
		public Texture labHoleTexture;
		public Texture cottageTownTileTexture;
		public Texture cottageTownHoleTexture;
		
		public Material defaultMaterial;
		public Material obstacleMaterial;
		public Material redMaterial;
		public Material greenMaterial;
		public Material blueMaterial;
		public Material brownMaterial;
		public Material magentaMaterial;
		public Material yellowMaterial;
		
		/// <summary>
		/// Tints set as material.color on tile materials; brownTintColor serves BubbleColors.Cyan.
		/// </summary>
		public Color defaultTintColor;
		public Color redTintColor;
		public Color greenTintColor;
		public Color blueTintColor;
		public Color brownTintColor;
		public Color magentaTintColor;
		public Color yellowTintColor;
		
		IDictionary<BubbleColors, Material> _elementMaterials;
		IDictionary<BubbleColors, Color> _tileColors;
		/// <summary>
		/// Keyed by LevelPackNames strings; a pack name with no entry makes the tile getters throw
		/// KeyNotFoundException.
		/// </summary>
		private IDictionary<string, Texture> _tileTexturesSolid;
		private IDictionary<string, Texture> _tileTexturesHole;
		
		public MaterialStorage ()
		{
		}
		
		public override void Init()
		{
			InitElementMaterials();
			InitTileColors();
			InitTileTextures();
			Debug.Log("MaterialStorage inited");
		}

		private void InitTileColors ()
		{
			_tileColors = new Dictionary<BubbleColors, Color>();
			_tileColors.Add(BubbleColors.NoColor, defaultTintColor);
			_tileColors.Add(BubbleColors.Red, redTintColor);
			_tileColors.Add(BubbleColors.Green, greenTintColor);
			_tileColors.Add(BubbleColors.Blue, blueTintColor);
			// Cyan has no asset of its own and is drawn with the brown tint, just as
			// InitElementMaterials maps it to brownMaterial.
			_tileColors.Add(BubbleColors.Cyan, brownTintColor); //BROWN
			_tileColors.Add(BubbleColors.Magenta, magentaTintColor);
			_tileColors.Add(BubbleColors.Yellow, yellowTintColor);
		}
		
		private void InitTileTextures(){
			_tileTexturesSolid = new Dictionary<string, Texture>();
			_tileTexturesSolid.Add(LevelPackNames.City, cityTileTexture);
			_tileTexturesSolid.Add(LevelPackNames.Factory, factoryTileTexture);
			_tileTexturesSolid.Add(LevelPackNames.Laboratory, labTileTexture);
			_tileTexturesSolid.Add(LevelPackNames.CottageTown, cottageTownTileTexture);
			
			_tileTexturesHole = new Dictionary<string, Texture>();
			_tileTexturesHole.Add(LevelPackNames.City, cityHoleTexture);
			_tileTexturesHole.Add(LevelPackNames.Factory, factoryHoleTexture);
			_tileTexturesHole.Add(LevelPackNames.Laboratory, labHoleTexture);
			_tileTexturesHole.Add(LevelPackNames.CottageTown, cottageTownHoleTexture);
		}
		
		private void InitElementMaterials ()
		{
			_elementMaterials = new Dictionary<BubbleColors, Material>();
			_elementMaterials.Add(BubbleColors.NoColor, defaultMaterial);
			_elementMaterials.Add(BubbleColors.Red, redMaterial);
			_elementMaterials.Add(BubbleColors.Green, greenMaterial);
			_elementMaterials.Add(BubbleColors.Blue, blueMaterial);
			_elementMaterials.Add(BubbleColors.Cyan, brownMaterial); //BROWN
			_elementMaterials.Add(BubbleColors.Magenta, magentaMaterial);
			_elementMaterials.Add(BubbleColors.Yellow, yellowMaterial);
		}
		
		
		/// <summary>
		/// Returns the shared asset itself, so a change to it shows on every element of that color;
		/// a color outside the seven mapped ones throws KeyNotFoundException.
		/// </summary>
		public Material GetElementMaterial(BubbleColors color){
			return _elementMaterials[color];
		}
		
		public Material GetSolidTileMaterial(BubbleColors color){
		
			// A new Material is created on each call, so every tile gets its own instance, held by
			// the caller.
			Material material = new Material(tileShader);
			// The texture depends on the pack the UI manager reports at call time, e.g. the
			// Factory pack gives factoryTileTexture.
			material.mainTexture = _tileTexturesSolid[UIManager.Instance.CurrentLevelPackName];
			material.color = _tileColors[color];
			return material;
		}
		public Material GetHoleTileMaterial(BubbleColors color){
		
			Material material = new Material(tileShader);
			// Same steps as the solid version, but the texture comes from the hole table.
			material.mainTexture = _tileTexturesHole[UIManager.Instance.CurrentLevelPackName];
			material.color = _tileColors[color];
			return material;
		}
	}
}
