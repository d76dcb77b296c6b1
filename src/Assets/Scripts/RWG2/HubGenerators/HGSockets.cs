/*
 * Builds a fixed 198 by 198 hub whose minimum corner sits at the given position, sets its level to
 * the lowest of five terrain samples, and divides the box into an 18 by 18 grid of 11-unit
 * sockets. Init fills the grid with sockets of type None and then calls Generate, which only adds
 * two hub exit points, at the centre socket and at the middle of the x = 0 column, so the grid
 * must exist before Generate runs.
 */
using RWG2;
using RWG2.MathUtils;
using RWG2.PathGenerators;
using RWG2.Rules;
using RWG2.TerrainGenerators;
using UnityEngine;

namespace RWG2.HubGenerators
{
    public class HGSockets : HGAbstract
    {

        /// <summary>
        /// Grid cell edge; 198 / 11 gives 18 sockets per axis.
        /// </summary>
        private const int SocketSize = 11;

        private Socket[,] Sockets;

        public enum SocketTypes : byte
        {
            None = 0,
            Road = 1,
            Lot = 2,
            Invalid = 3
        }

        public struct Socket
        {
            public Vector2 Position;

            public HGSockets.SocketTypes SocketType;
        }


        public HGSockets(HubCell _hubCell, HubCell.TownshipType _townshipType, int _generationDistance, Vector2 _position, int _seed, RNG _random) : base(_hubCell, _position, _seed, _random)
        {
            this.township = _townshipType;
        }


        public override void Init()
        {
            blockSize = Vector2.one;
            hubSizeInCityBlocks = new Vector2(random.NextInt((int)hubCell.HubRule.WidthMinMax.x, (int)hubCell.HubRule.WidthMinMax.y),
                random.NextInt((int)hubCell.HubRule.HeightMinMax.x, (int)hubCell.HubRule.HeightMinMax.y));
            pathWidth = hubCell.HubRule.PathRadius * 2f;
            pathMaterial = hubCell.HubRule.PathMaterial;
            // Unlike the rural hub, the box is not centred on position; position is its minimum
            // corner.
            BoundingBox = new Rect(position, new Vector2(198f, 198f));
            BoundingBox.position = position;

            float fMinHeight = 255f;
            float fMaxHeight = -255f;

            fMinHeight = Mathf.Min(getFullHeightAt((int)BoundingBox.center.x, (int)BoundingBox.center.y), fMinHeight);
            fMaxHeight = Mathf.Max(getFullHeightAt((int)BoundingBox.center.x, (int)BoundingBox.center.y), fMaxHeight);
            fMinHeight = Mathf.Min(getFullHeightAt((int)BoundingBox.max.x, (int)BoundingBox.max.y), fMinHeight);
            fMaxHeight = Mathf.Max(getFullHeightAt((int)BoundingBox.max.x, (int)BoundingBox.max.y), fMaxHeight);
            fMinHeight = Mathf.Min(getFullHeightAt((int)BoundingBox.max.x, (int)BoundingBox.min.y), fMinHeight);
            fMaxHeight = Mathf.Max(getFullHeightAt((int)BoundingBox.max.x, (int)BoundingBox.min.y), fMaxHeight);
            fMinHeight = Mathf.Min(getFullHeightAt((int)BoundingBox.min.x, (int)BoundingBox.min.y), fMinHeight);
            fMaxHeight = Mathf.Max(getFullHeightAt((int)BoundingBox.min.x, (int)BoundingBox.min.y), fMaxHeight);
            fMinHeight = Mathf.Min(getFullHeightAt((int)BoundingBox.min.x, (int)BoundingBox.max.y), fMinHeight);
            fMaxHeight = Mathf.Max(getFullHeightAt((int)BoundingBox.min.x, (int)BoundingBox.max.y), fMaxHeight);

            // Uses the lowest sample, not a midpoint, so the level never lies above any sampled
            // point.
            Height = (int)fMinHeight;

            if (Height < RWGRules.Instance.CurrentTerrainGenerator.BaseHeight)
            {
                Height = RWGRules.Instance.CurrentTerrainGenerator.BaseHeight;
            }

            prefabSpawnRule = hubCell.HubRule.GetRandomPrefabSpawnRule(position);
            prefabSpawnRule.ResetPrefabCounters();

            // Integer division of the box size; any remainder smaller than one socket is dropped.
            Sockets = new Socket[(int)(BoundingBox.size.x / SocketSize), (int)(BoundingBox.size.y / SocketSize)];
            for (int x = 0; x < Sockets.GetLength(0); x++)
            {
                for (int y = 0; y < Sockets.GetLength(1); y++)
                {
                    // E.g. position (1000,2000): socket [0,0] sits at (995,1995) and [17,17] at
                    // (1182,2182).
                    Vector2 socketPosition = BoundingBox.min + new Vector2(x, y) * SocketSize - new Vector2(5f, 5f);
                    Sockets[x, y] = new Socket
                    {
                        Position = new Vector2((int)socketPosition.x, (int)socketPosition.y),
                        SocketType = SocketTypes.None
                    };
                }
            }
            Generate();
        }

        private void Generate()
        {
            // For the 18 by 18 grid the centre is index (9,9) and the edge socket is (0,9).
            Vector2 centerSocket = new Vector2(this.Sockets.GetLength(0) / 2, this.Sockets.GetLength(1) / 2);
            Vector2 edgeSocket = new Vector2(0f, this.Sockets.GetLength(1) / 2);
            this.hubExitPoints.Add(new Vector3(this.Sockets[(int)centerSocket.x, (int)centerSocket.y].Position.x, this.Height - (RWGRules.Instance.CurrentTerrainGenerator.BaseHeight - 1), this.Sockets[(int)centerSocket.x, (int)centerSocket.y].Position.y));
            this.hubExitPoints.Add(new Vector3(this.Sockets[(int)edgeSocket.x, (int)edgeSocket.y].Position.x, this.Height - (RWGRules.Instance.CurrentTerrainGenerator.BaseHeight - 1), this.Sockets[(int)edgeSocket.x, (int)edgeSocket.y].Position.y));
        }
    }
}
