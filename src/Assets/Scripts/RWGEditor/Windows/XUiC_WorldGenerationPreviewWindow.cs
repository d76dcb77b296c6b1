/*
 * Drives a UI window that previews a generated world inside a render texture shown in the MapArea
 * texture. Seed and size input resets the RWG rules, then builds terrain through a SurfaceCreator
 * on the WorldGO root. It also feeds paths, lots and caves from each grid cell of RWGCore.Instance
 * into GL line renderers attached to the render-texture camera. SetSeed has to run before
 * GenerateMap, because it clears the cached core and reloads the rules XML that the later steps
 * read. Every renderer shares the clamped _worldSize, the worldScale factor and WorldGO's
 * transform, so dragging WorldGO moves terrain, lines and prefab-name labels together. Scrolling
 * changes the camera's field of view, and closing the window disables rendering and drops the core
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using RWG2;
using static RWG2.HubCell;
using RWG2.PathGenerators;
using RWG2.Rules;
using UnityEngine;

public class XUiC_WorldGenerationPreviewWindow : XUiController
{
    /// <summary>
    /// Root of the preview: SurfaceCreator lives on it, the renderers multiply by its transform,
    /// and its children are the prefab-name labels, so OnOpen treats a non-empty child list as an
    /// already generated map.
    /// </summary>
    GameObject WorldGO;
    XUiV_Texture Texture;
    XUiV_Label NoMapText1;
    XUiV_Label NoMapText2;
    
    float deltaF = 0.0f;
    Vector3 originalCameraPos;
    float originalCameraFOV;
    Vector3 worldPos;
    Quaternion worldRot;
    Vector3 camPos;
    Quaternion camRot;
    
    Camera Camera;
    
    /// <summary>
    /// Loaded in Init and handed to all GL renderers through their static m fields in
    /// GeneratePreview.
    /// </summary>
    Material glMaterial = null;
    Mesh texturedMesh;
    Mesh coloredMesh;
    
    public RenderTextureSystem RenderTextureSystem = new RenderTextureSystem();
    
    #region Vars

    int _worldSize = 1; // min 1, max 5. This is maplength / biomecellsize in rwgConfig.
    Vector2i _mapOffset = Vector2i.zero;

    /// <summary>
    /// Multiplies every world coordinate before drawing, so a 1000-unit span becomes 100 preview
    /// units; renderers and lot labels all receive this same value.
    /// </summary>
    private float worldScale = 0.1f;

    /// <summary>
    /// Biome name to cell count, replaced by the SurfaceCreator's dictionary on each CreateTerrain
    /// and used for the percentage labels.
    /// </summary>
    public Dictionary<string, int> BiomeCounts = new Dictionary<string, int>();

    private XUiController WorldGen_Content;

    private XUiC_TextInput SeedInput;
    private XUiC_TextInput WorldSize;
    private XUiV_Button GenerateButton;
    private XUiController GenerateMapButton;
    
    #endregion

    public XUiC_WorldGenerationPreviewWindow() : base()
    {

    }
    public override void Init()
    {
        base.Init();

        // These casts throw if the XUi layout lacks the ids or gives them another controller type;
        // the regenerate button is looked up through the parent window rather than this one.
        SeedInput = (XUiC_TextInput)GetChildById("seedInput");
        SeedInput.OnSubmitHandler += HandleWorldSeedSubmit;

        WorldSize = (XUiC_TextInput)GetChildById("worldSizeInput");
        WorldSize.OnSubmitHandler += HandleWorldSizeSubmit;
        GenerateButton = (XUiV_Button)parent.GetChildById("btnRegenerate").ViewComponent;
        GenerateButton.Controller.OnPress += OnRegenerateButtonPressed;
        
        NoMapText1 = (XUiV_Label)GetChildById("NoMapText1").ViewComponent;
        NoMapText2 = (XUiV_Label)GetChildById("NoMapText2").ViewComponent;

        // The map button and map area are matched optionally, but Texture.Size is used just below
        // to size the render texture, so MapArea must be found before that call.
        if (GetChildById("GenerateMap") is XUiController worldGen_GenerateMap)
        {
            GenerateMapButton = worldGen_GenerateMap;
            GenerateMapButton.OnPress += OnPreviewMapButtonPressed;
        }

        if (GetChildById("MapArea") is XUiController worldGen_mapArea)
        {
            Texture = (XUiV_Texture)worldGen_mapArea.ViewComponent;
        }
        
        // WorldGO and the render texture survive repeated Init calls; a later Init only retargets
        // the existing camera rig to the world at a farther z.
        if(WorldGO == null) WorldGO = new GameObject("RWGPreviewMap");

        if (RenderTextureSystem.ParentGO == null)
        {
            RenderTextureSystem.Create("RWGPreview", WorldGO, new Vector3(0f,-32, 10000.0f * worldScale), new Vector3(0f,0f,3f), Texture.Size, false);        
            // The -90 degree X rotation is applied once, at creation; later right-drags change it
            // from there.
            WorldGO.transform.localEulerAngles = new Vector3(-90, 0, 0);
        }
        else
        {
            RenderTextureSystem.SetTarget(WorldGO,new Vector3(0f,-32, 20000.0f * worldScale));
        }
        // Rendering stays off until OnOpen finds an existing map or GenerateMap runs.
        RenderTextureSystem.SetEnabled(false);

        WorldGen_Content = GetChildById("BiomeList");
        
        glMaterial = Resources.Load("Materials/Debug/GLPaths", typeof(Material)) as Material;

        texturedMesh = new Mesh();
        coloredMesh = new Mesh();
    }

    /// <summary>
	/// Handler for when a player submits a new seed in the UI
	/// </summary>
	/// <param name="_sender"></param>
	/// <param name="_text"></param>
	private void HandleWorldSeedSubmit(XUiController _sender, string _text)
    {
        // The hash of the seed text becomes the numeric seed; SetSeed reloads the rules before
        // GenerateMap reads them.
        SetSeed(SeedInput.Text.GetHashCode());
        GenerateMap();
    }
    /// <summary>
	/// Handler for when a player submits a new size in the UI
	/// </summary>
	/// <param name="_sender"></param>
	/// <param name="_text"></param>
	private void HandleWorldSizeSubmit(XUiController _sender, string _text)
    {
        // A size submit re-runs the same seed path as a seed submit; the new size itself is read
        // from WorldSize.Text inside GenerateMap.
        SetSeed(SeedInput.Text.GetHashCode());
        GenerateMap();
    }

    private void OnRegenerateButtonPressed(XUiController _sender, OnPressEventArgs _e)
    {
        // Closes the preview and reopens the title menu; no generation happens here.
        GameManager.Instance.windowManager.Close("WorldGenerationPreviewWindow");
        GameManager.Instance.windowManager.Open(EnumNGUIWindow.TitleMenu.ToString(), true, false);
    }
    
    private void OnPreviewMapButtonPressed(XUiController _sender, OnPressEventArgs _e)
    {
        SetSeed(SeedInput.Text.GetHashCode());
        GenerateMap();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        
        // Existing label children mean an earlier GenerateMap built lots, so the old preview is
        // shown again instead of the placeholder text.
        if (WorldGO != null && WorldGO.transform.childCount > 0)
        {
            NoMapText1.IsVisible = false;
            NoMapText2.IsVisible = false;
            RenderTextureSystem.SetEnabled(true);
        }
        else
        {
            NoMapText1.IsVisible = true;
            NoMapText2.IsVisible = true;
        }

        // Each opening resets the size to 1 and the seed text to the game name preference, then
        // prepares that seed without generating; the user still has to press the map button or
        // submit.
        WorldSize.Text = "1";

        SeedInput.Text = GamePrefs.GetString(EnumGamePrefs.GameName);
        SetSeed(SeedInput.Text.GetHashCode());
    }

    public int Seed { get; set; }

    public void SetSeed(int seed)
    {
        // Drops any cached core so the next preview reads cells for the new seed rather than stale
        // ones.
        if (RWGCore.Instance != null)
        {
            RWGCore.Instance.ClearCache();
            RWGCore.Instance = null;
        }
        RulesFromXml.Cleanup();
        RulesFromXml.Load(new XmlFile("WorldGenerator/RWGConfig"));

        // The generator is only constructed, not stored; the later Create steps read generated
        // data through RWGCore.Instance and RWGRules.Instance.
        var biomeGen = new RWGBiomeGenerator(seed, new RWGPrefabDecorator(), true);

        Seed = seed;
    }
    public void GenerateMap()
    {
        // Hides the placeholder and shows the render texture before building, so the map area
        // switches over even if GeneratePreview returns early.
        NoMapText1.IsVisible = false;
        NoMapText2.IsVisible = false;
        RenderTextureSystem.SetEnabled(true);

        Texture.Texture = RenderTextureSystem.RenderTex;
        
        int worldSize = 0;
        // A failed parse leaves 0; text "abc" becomes 1 and "9" becomes 5 after clamping, and the
        // cleaned value is written back to the input.
        int.TryParse(WorldSize.Text, out worldSize);

        WorldSize.Text = Mathf.Clamp(worldSize,1,5).ToString();

        // The raw parsed value is passed on; GeneratePreview applies the same 1 to 5 clamp itself.
        GeneratePreview(worldSize);
    }
    public void GeneratePreview(int _worldSize)
    {
        this._worldSize = Mathf.Clamp(_worldSize, 1, 5);
        
        // The camera is cached after the first lookup; without one nothing is built, since every
        // renderer is attached to the camera's object.
        if (Camera == null) Camera = RenderTextureSystem.CameraGO.GetComponent<Camera>();
        if (Camera == null) return;
        
        Camera.farClipPlane = 20000.0f;
        
        // The static materials are set before the Create steps so renderers added now already draw
        // with the loaded material on their first OnPostRender.
        GLPathRenderer.m = glMaterial;
        GLCaveRenderer.m = glMaterial;
        GLLotRenderer.m = glMaterial;
        
        // Terrain runs first so BiomeCounts and count are fresh for the labels; paths, lots and
        // caves then each rebuild their renderer's list from the grid cells.
        CreateTerrain();
        CreatePaths();
        CreateLots();
        CreateCaves();
    }

    void CreateTerrain()
    {
        if (WorldGO != null)
        {
            // The SurfaceCreator is added once and reused, so every preview rebuilds the grid on
            // the same component.
            SurfaceCreator surfaceCreator = WorldGO.GetComponent<SurfaceCreator>();
            if (surfaceCreator == null)
            {
                surfaceCreator = WorldGO.AddComponent<SurfaceCreator>();
            }
            if (surfaceCreator != null)
            {
                surfaceCreator.CreateGrid(_worldSize);
                BiomeCounts = surfaceCreator.BiomeCounts;
                // Total of all biome cells, the denominator for each percentage below.
                count = BiomeCounts.Values.Sum();
            }
        }
        
        
        // Reassigned here too, so presses that only rebuild terrain keep the map area showing the
        // render texture.
        Texture.Texture = RenderTextureSystem.RenderTex;
        if (WorldGen_Content != null)
        {
            List<XUiController> children = WorldGen_Content.Children;

            int i = 0;
            // Labels pair with biomes by position: the i-th dictionary key fills the i-th child of
            // BiomeList, and keys beyond the child count get no label.
            foreach (string key in BiomeCounts.Keys)
            {
                if (i < children.Count)
                {
                    if (children[i].ViewComponent is XUiV_Label)
                    {
                        XUiV_Label upLabel = children[i].ViewComponent as XUiV_Label;
                        // For counts {A: 30, B: 70}, count is 100, A gives 0.3 and its label reads
                        // "(A) 30.00%".
                        float percentage = (BiomeCounts[key] / (float)count);
                        upLabel.Text = string.Format("({0}) {1}%", key, (percentage * 100f).ToString("0.00"));

                        // Scans every biome definition for a matching name; if several match, the
                        // last one's colour stays on the label.
                        foreach (byte name in RWGCore.Instance.BiomeDefinitions.Keys)
                        {
                            if (RWGCore.Instance.BiomeDefinitions[name].m_sBiomeName == key)
                            {
                                upLabel.Color = ConvertToColor(RWGCore.Instance.BiomeDefinitions[name].m_uiColor);
                            }
                        }
                    }
                }
                i++;
            }
        }
    }

    void CreateCaves()
    {
        GLCaveRenderer glRoadRendererController = Camera.gameObject.GetComponent<GLCaveRenderer>();
        if (glRoadRendererController == null)
        {
            glRoadRendererController = Camera.gameObject.AddComponent<GLCaveRenderer>();
        }
        if (glRoadRendererController == null)
        {
            return;
        }
        
        // A fresh list per preview drops caves left over from the previous seed or size.
        glRoadRendererController.PathList = new List<CaveAbstract>();
        glRoadRendererController.Scale = worldScale;
        glRoadRendererController.worldTransform = WorldGO.transform;
        
        // Visits a square of (2n+1)^2 grid cells centred on zero: 9 cells for size 1, 121 for size
        // 5.
        for (int x = -_worldSize; x <= _worldSize; x++)
        {
            for (int z = -_worldSize; z <= _worldSize; z++)
            {
                HubCell_Cave(glRoadRendererController, x, z);
            }
        }
    }
    
    void CreatePaths()
    {
        GLPathRenderer glRoadRendererController = Camera.gameObject.GetComponent<GLPathRenderer>();
        if (glRoadRendererController == null)
        {
            glRoadRendererController = Camera.gameObject.AddComponent<GLPathRenderer>();
        }
        if (glRoadRendererController == null)
        {
            return;
        }
        
        // The renderer draws whatever list is assigned here at post-render time, so replacing it
        // swaps the whole path set at once.
        glRoadRendererController.PathList = new List<PathAbstract>();
        glRoadRendererController.Scale = worldScale;
        glRoadRendererController.worldTransform = WorldGO.transform;
        
        for (int x = -_worldSize; x <= _worldSize; x++)
        {
            for (int z = -_worldSize; z <= _worldSize; z++)
            {
                HubCell_Paths(glRoadRendererController, x, z);
            }
        }
    }
    void CreateLots()
    {
        GLLotRenderer glRoadRendererController = Camera.gameObject.GetComponent<GLLotRenderer>();
        if (glRoadRendererController == null)
        {
            glRoadRendererController = Camera.gameObject.AddComponent<GLLotRenderer>();
        }
        if (glRoadRendererController == null)
        {
            return;
        }

        glRoadRendererController.Lots = new List<Lot>();
        glRoadRendererController.Scale = worldScale;
        glRoadRendererController.worldTransform = WorldGO.transform;

        // childCount is read once and child 0 is destroyed on each pass, because DestroyImmediate
        // removes it at once and the remaining children shift down to index 0.
        int childCount = WorldGO.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            UnityEngine.Object.DestroyImmediate(WorldGO.transform.GetChild(0).gameObject);
        }
        
        for (int x = -_worldSize; x <= _worldSize; x++)
        {
            for (int z = -_worldSize; z <= _worldSize; z++)
            {
                HubCell_Lots(glRoadRendererController, x, z);
            }
        }

        // render prefab names near lots
        for (int i = 0; i < glRoadRendererController.Lots.Count; i++)
        {
            // Each lot gets a child object carrying its prefab name as a TextMesh; as a child of
            // WorldGO it pans and rotates with the map.
            var newGo = new GameObject(glRoadRendererController.Lots[i].PrefabName);
            newGo.transform.parent = WorldGO.transform;
            // Local scale 0.5 (five times worldScale) sizes the text, and the 90 degree X rotation
            // lays it in the same horizontal plane the GL lines use.
            newGo.transform.localScale = new Vector3(worldScale * 5.0f, worldScale * 5.0f, worldScale * 5.0f);
            newGo.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
            // Height is measured from the terrain generator's base height and scaled like the GL
            // lines; a lot at 70 over a base of 60 sits at 1.0, and the label is lifted a further
            // 0.25.
            float height = (glRoadRendererController.Lots[i].Height - RWGRules.Instance.CurrentTerrainGenerator.BaseHeight) * worldScale;
            // Lot Area is 2D, so its y centre maps to local z, matching GLLotRenderer.
            newGo.transform.localPosition = new Vector3(glRoadRendererController.Lots[i].Area.center.x * worldScale, height + 0.25f, glRoadRendererController.Lots[i].Area.center.y * worldScale);

            if((glRoadRendererController.Lots[i].Area.width == 0f || glRoadRendererController.Lots[i].Area.height == 0f)) Debug.Log("Loot Lot with invalid Area!");

            // Layer 11 is the same layer PrefabNameHandler sets while hovered.
            newGo.layer = 11;
            
            // Attach a collider to the prefab instance for mouse interaction detection
            var collider = newGo.AddComponent<BoxCollider>();
            // The trigger box spans the lot's width and height in the label's local space and is
            // thin along local z; its world size is shrunk further by the 0.5 local scale.
            collider.size = new Vector3(glRoadRendererController.Lots[i].Area.width, glRoadRendererController.Lots[i].Area.height, 0.01f);
            collider.isTrigger = true;
            
            var textMesh = newGo.AddComponent<TextMesh>();
            // TextMesh is added first, so PrefabNameHandler finds it when its Awake runs.
            var prefabNameHandler = newGo.AddComponent<PrefabNameHandler>();
            textMesh.alignment = TextAlignment.Center;
            textMesh.fontSize = 60;
            textMesh.color = Color.white;
            
            textMesh.text = glRoadRendererController.Lots[i].PrefabName;
        }
    }
    void CreateNodes()
    {
        GLNodeRenderer glRoadRendererController = Camera.gameObject.GetComponent<GLNodeRenderer>();
        if (glRoadRendererController == null)
        {
            glRoadRendererController = Camera.gameObject.AddComponent<GLNodeRenderer>();
        }
        if (glRoadRendererController == null)
        {
            return;
        }
        glRoadRendererController.Scale = worldScale;
        glRoadRendererController.worldTransform = WorldGO.transform;
        glRoadRendererController.PathNodes = new List<HubPathNode>();

        for (int x = -_worldSize; x <= _worldSize; x++)
        {
            for (int z = -_worldSize; z <= _worldSize; z++)
            {
                HubCell_Nodes(glRoadRendererController, x, z);
            }
        }
    }
    
    void HubCell_Nodes(GLNodeRenderer _renderer, int _x, int _z)
    {
        // Collects every path node of one cell; a cell with no node array adds nothing.
        HubCell hubCell = RWGCore.Instance.GetBiomeCellByGridPos(new Vector2i(_x, _z));
		
        if (hubCell.HubPathNodeData.HubPathNodes != null)
        {
            for (int i = 0; i < hubCell.HubPathNodeData.HubPathNodes.Length; i++)
            {
                _renderer.PathNodes.Add(hubCell.HubPathNodeData.HubPathNodes[i]);
            }
        }
    }
    /// <summary>
    /// Sum of BiomeCounts from the last CreateTerrain, shared with the percentage labels.
    /// </summary>
    int count = 0;
    private void HubCell_Cave(GLCaveRenderer _renderer, int _x, int _z)
    {
        int comparable = Seed;
        if (Seed != comparable) return;
        
        // Each cave may yield several paths, all appended to the renderer's one shared list.
        HubCell hubCell = RWGCore.Instance.GetBiomeCellByGridPos(new Vector2i(_x, _z));
        for (int i = 0; i < hubCell.caves.Count; i++)
        {
            _renderer.PathList.AddRange(hubCell.caves[i].GetCavePaths());
            if (Seed != comparable) break;
        }
    }
    
    private void HubCell_Lots(GLLotRenderer _renderer, int _x, int _z)
    {
        int comparable = Seed;
        if (Seed != comparable) return;
        
        // Lots are gathered into the renderer list, and CreateLots then builds one name label per
        // gathered lot.
        HubCell hubCell = RWGCore.Instance.GetBiomeCellByGridPos(new Vector2i(_x, _z));
        
        for (int i = 0; i < hubCell.lots.Count; i++)
        {
            _renderer.Lots.Add(hubCell.lots[i]);
            if (Seed != comparable) break;
        }
    }
    private void HubCell_Paths(GLPathRenderer _renderer, int _x, int _z)
    {
        int comparable = Seed;
        if (Seed != comparable) return;
        
        // Paths are added whole; GLPathRenderer picks their colour by type at draw time.
        HubCell hubCell = RWGCore.Instance.GetBiomeCellByGridPos(new Vector2i(_x, _z));

        for (int i = 0; i < hubCell.Paths.Count; i++)
        {
            _renderer.PathList.Add(hubCell.Paths[i]);
            if (Seed != comparable) break;
        }
    }
    private Color ConvertToColor(uint color)
    {
        // Shifts extract the channels of a packed ARGB value, and each byte cast keeps the low 8
        // bits: 0x80FF8000 gives r 255, g 128, b 0. Alpha is always set to 255 regardless of the
        // top byte.
        byte a = (byte)(color >> 24);
        byte r = (byte)(color >> 16);
        byte g = (byte)(color >> 8);
        byte b = (byte)color;

        return new Color32(r, g, b, 255);
    }
    
    #region window events
    
    public override void Update(float _dt)
    {
        base.Update(_dt);
    }

    /// <summary>
    /// Any press on the window rebuilds the terrain grid and biome labels, but not paths, lots or
    /// caves.
    /// </summary>
    protected override void OnPressed(OnPressEventArgs _e)
    {
        base.OnPressed(_e);
        CreateTerrain();
    }

    protected override void OnDragged(OnDragEventArgs _e)
    {
        base.OnDragged(_e);
        // A left drag pans the root by the mouse delta, since subtracting the negated delta adds
        // it. A right drag yaws by dx and pitches by dy at 0.25 degrees per unit, both around the
        // root's own position.
        var dx = _e.MousePositionDelta.x;
        var dy = _e.MousePositionDelta.y;
        if (WorldGO != null)
        {
            if (Input.GetMouseButton(0))
            {
                WorldGO.transform.localPosition -= new Vector3(-dx, -dy);
            }
            if (Input.GetMouseButton(1))
            {
                WorldGO.transform.RotateAround(WorldGO.transform.position,
                    Vector3.up, dx * 0.25f);
                WorldGO.transform.RotateAround(WorldGO.transform.position,
                    Vector3.left, -dy * 0.25f);
            }
            // The resulting local pose is kept in worldPos and worldRot.
            worldPos = WorldGO.transform.localPosition;
            worldRot = WorldGO.transform.localRotation;
        }
    }

    protected override void OnScrolled(OnScrollEventArgs _e)
    {
        base.OnScrolled(_e);
        if (Camera == null) return;
        // Scrolling down widens the view by 0.5 degrees (zoom out) and scrolling up narrows it;
        // the two clamps keep it between 0.00001 and 90.
        Camera.fieldOfView += _e.Delta < 0 ? 0.5f : -0.5f;

        Camera.fieldOfView = Mathf.Max(Camera.fieldOfView, 0.00001f);
        Camera.fieldOfView = Mathf.Min(Camera.fieldOfView, 90);
    }
    
    public override void OnClose()
    {
        base.OnClose();
        
        // Closing stops rendering and drops the core along with its biome provider, then resets
        // the rules from RWGConfig the same way SetSeed does.
        RenderTextureSystem.SetEnabled(false);
        if (RWGCore.Instance != null)
        {
            RWGCore.Instance.biomeProvider = null;
            RWGCore.Instance.ClearCache();
            RWGCore.Instance = null;
        }
        RulesFromXml.Cleanup();
        RulesFromXml.Load(new XmlFile("WorldGenerator/RWGConfig"));
    }
    
    #endregion
    /// <summary>
    /// Hover handler for lot labels: sets layer 11 while hovered and layer 0 otherwise, but only if
    /// Awake found a TextMesh.
    /// </summary>
    public class PrefabNameHandler : MonoBehaviour
    {
        private TextMesh _textMesh;
        private void Awake()
        {
            _textMesh = transform.GetComponent<TextMesh>();
        }
        private void OnHover(bool isOver)
        {
            if (_textMesh != null)
            {
                if (isOver)
                {
                    gameObject.layer = 11;
                }
                else
                {
                    gameObject.layer = 0;
                }
            }
        }
    }
    /// <summary>
    /// Draws each cave path as magenta line segments after the camera renders; cave points are 3D,
    /// so x, y and z are each scaled directly.
    /// </summary>
    public class GLCaveRenderer : MonoBehaviour
    {
        #region GLRoad Renderer

        public static Material m;
        public List<CaveAbstract> PathList;
        public Color PathColor;
        public float Scale;
        public Transform worldTransform;

        private void OnPostRender()
        {
            // An empty list draws nothing; the list must already be assigned before the first
            // render, as CreateCaves does.
            if (PathList.Count == 0) return;
            
            // Multiplying by the root's matrix makes the lines follow its pans and rotations.
            GL.MultMatrix(worldTransform.localToWorldMatrix);

            for (int i = 0; i < PathList.Count; i++)
            {
                m.SetPass(0);
                GL.Begin(GL.LINES);

                GL.Color(Color.magenta);

                // Consecutive points form segment pairs: n points draw n-1 segments, and a path
                // with fewer than two points draws none.
                for (int j = 0; j < PathList[i].Points.Count-1; j++)
                {
                    GL.Vertex3((PathList[i].Points[j].Point.x * Scale), (PathList[i].Points[j].Point.y * Scale), (PathList[i].Points[j].Point.z * Scale));
                    GL.Vertex3((PathList[i].Points[j+1].Point.x * Scale), (PathList[i].Points[j+1].Point.y * Scale), (PathList[i].Points[j+1].Point.z * Scale));
                }
                GL.End();
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Same line drawing as the cave renderer, except that path points are 2D with a separate
    /// height.
    /// </summary>
    public class GLPathRenderer : MonoBehaviour
    {
        #region GLRoad Renderer

        public static Material m;
        public List<PathAbstract> PathList;
        public Color PathColor;
        public float Scale;
        public Transform worldTransform;

        private void OnPostRender()
        {
            if (PathList.Count == 0)
                return;

            GL.MultMatrix(worldTransform.localToWorldMatrix);
            
            for (int i = 0; i < PathList.Count; i++)
            {
                m.SetPass(0);
                GL.Begin(GL.LINES);

                // Foot paths are yellow and every other path type is white.
                GL.Color(PathList[i] is PathFoot ? Color.yellow : Color.white);

                for (int j = 0; j < PathList[i].Points.Count-1; j++)
                {
                    // 2D Point.y maps to z and Height to y, so paths lie in the same plane as the
                    // lots.
                    GL.Vertex3((PathList[i].Points[j].Point.x * Scale), (PathList[i].Points[j].Height * Scale), (PathList[i].Points[j].Point.y * Scale));
                    GL.Vertex3((PathList[i].Points[j+1].Point.x * Scale), (PathList[i].Points[j+1].Height * Scale), (PathList[i].Points[j+1].Point.y * Scale));
                }
                GL.End();
            }
        }

        #endregion
    }
    /// <summary>
    /// Outlines each lot's Area as a green rectangle at its height above the terrain base height.
    /// </summary>
    public class GLLotRenderer : MonoBehaviour
    {
        #region GLRoad Renderer

        public static Material m;
        public List<Lot> Lots;
        public Color PathColor;
        public float Scale;
        public Transform worldTransform;

        private void OnPostRender()
        {
            if (Lots.Count == 0)
                return;
        
            GL.MultMatrix(worldTransform.localToWorldMatrix);
            
            for (int i = 0; i < Lots.Count; i++)
            {
                m.SetPass(0);
                GL.Begin(GL.LINES);
                Color color = Color.green;

                GL.Color(color);
                float height = (Lots[i].Height - RWGRules.Instance.CurrentTerrainGenerator.BaseHeight);
                // Eight vertices make four LINES segments: left, far, right and near edges, each
                // starting at the corner where the last one ended and closing back at (xMin,
                // yMin).
                GL.Vertex3((Lots[i].Area.xMin * Scale), (height * Scale), (Lots[i].Area.yMin * Scale));
                GL.Vertex3((Lots[i].Area.xMin * Scale), (height * Scale), (Lots[i].Area.yMax * Scale));
                GL.Vertex3((Lots[i].Area.xMin * Scale), (height * Scale), (Lots[i].Area.yMax * Scale));
                GL.Vertex3((Lots[i].Area.xMax * Scale), (height * Scale), (Lots[i].Area.yMax * Scale));
                GL.Vertex3((Lots[i].Area.xMax * Scale), (height * Scale), (Lots[i].Area.yMax * Scale));
                GL.Vertex3((Lots[i].Area.xMax * Scale), (height * Scale), (Lots[i].Area.yMin * Scale));
                GL.Vertex3((Lots[i].Area.xMax * Scale), (height * Scale), (Lots[i].Area.yMin * Scale));
                GL.Vertex3((Lots[i].Area.xMin * Scale), (height * Scale), (Lots[i].Area.yMin * Scale));
                
                GL.End();
            }
        }
        #endregion
    }
    /// <summary>
    /// Draws an X across each path node's area, coloured by its BlockedType.
    /// </summary>
    public class GLNodeRenderer : MonoBehaviour
    {
        #region GLRoad Renderer

        public static Material m;
        public List<HubPathNode> PathNodes;
        public Color PathColor;
        public float Scale;
        public Transform worldTransform;

        private void OnPostRender()
        {
            if (PathNodes.Count == 0) return;
            
            GL.MultMatrix(worldTransform.localToWorldMatrix);
            
            for (int i = 0; i < PathNodes.Count; i++)
            {
                // Unblocked, out-of-bounds and lot nodes are skipped; road, water, hub and any
                // other type are drawn, and types the switch does not list stay green.
                if (PathNodes[i].BlockedType == BlockedType.None ||
                    PathNodes[i].BlockedType == BlockedType.OutOfBounds ||
                    PathNodes[i].BlockedType == BlockedType.Lot)
                    continue;
                
                m.SetPass(0);
                GL.Begin(GL.LINES);
                Color color = Color.green;
                switch (PathNodes[i].BlockedType)
                {
                    case BlockedType.Road: color = Color.white; break;
                    case BlockedType.OutOfBounds: color = Color.red; break;
                    case BlockedType.Lot: color = Color.red; break;
                    case BlockedType.Water: color = Color.blue; break;
                    case BlockedType.Hub: color = Color.cyan; break;
                }

                GL.Color(color);

                // The two diagonals run from (xMin, yMin) to (xMax, yMax) and from (xMin, yMax) to
                // (xMax, yMin), all at the node's scaled height.
                GL.Vertex3(PathNodes[i].Area.xMin * Scale, (PathNodes[i].Height) * Scale, PathNodes[i].Area.yMin * Scale);
                GL.Vertex3(PathNodes[i].Area.xMax * Scale, (PathNodes[i].Height) * Scale, PathNodes[i].Area.yMax * Scale);
                GL.Vertex3(PathNodes[i].Area.xMin * Scale, (PathNodes[i].Height) * Scale, PathNodes[i].Area.yMax * Scale);
                GL.Vertex3(PathNodes[i].Area.xMax * Scale, (PathNodes[i].Height) * Scale, PathNodes[i].Area.yMin * Scale);
                GL.End();
            }
        }
        #endregion
    }
}
