/*
 * Lays out a small rural hub around a point. Init sizes a box from the hub rule and picks a ground
 * level from five terrain samples. It then lays two crossing highway paths through the centre and
 * places up to four prefab lots in the quadrants around the crossing. generateLots reads the first
 * stored path, so the streets must be built before it runs. generateLot turns each chosen prefab
 * into a lot rectangle, which SetModifiedTerrainHeight later flattens to the hub level, and Write
 * and Read persist the blocks list after the base data in matching order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Policy;
using RWG2.MathUtils;
using RWG2.PathGenerators;
using RWG2.Rules;
using RWG2.TerrainGenerators;
using UnityEngine;
using Random = System.Random;

namespace RWG2.HubGenerators
{
    public class HGRural : HGAbstract
    {

        private string biomeName;

        /// <summary>
        /// Decremented once per lot attempt in generateLots and not restored there, so it caps
        /// attempts over this object's lifetime; at 0 placement stops.
        /// </summary>
        public int MaxLots = 4;

        public HGRural(
            HubCell _hubCell,
            Vector2 _position,
            int _seed,
            RNG _random)
            : base(_hubCell, _position, _seed, _random)
        {
            township = HubCell.TownshipType.Rural;
        }

        /// <summary>
        /// Init dereferences hubCell and random, which this constructor leaves unset.
        /// </summary>
        public HGRural()
        {
        }

        public override void Init()
        {
            blockSize = Vector2.one;
            // Half-extents in blocks; with blockSize of one they are also the half-lengths of the
            // two streets built by generateMainStreet.
            hubSizeInCityBlocks = new Vector2(random.NextInt((int)hubCell.HubRule.WidthMinMax.x
                        , (int)hubCell.HubRule.WidthMinMax.y),
                random.NextInt((int)hubCell.HubRule.HeightMinMax.x,
                    (int)hubCell.HubRule.HeightMinMax.y));
            pathWidth = (hubCell.HubRule.PathRadius * 2);
            pathMaterial = hubCell.HubRule.PathMaterial;
            // Box centred on position, widened by the path radius on each side; e.g. position
            // (100,200), half-size (3,4), radius 2 gives x 95..105 and y 194..206.
            BoundingBox = new Rect(
                position.x - hubSizeInCityBlocks.x * blockSize.x - hubCell.HubRule.PathRadius,
                position.y - hubSizeInCityBlocks.y * blockSize.y - hubCell.HubRule.PathRadius,
                hubSizeInCityBlocks.x * blockSize.x * 2 + pathWidth,
                hubSizeInCityBlocks.y * blockSize.y * 2 + pathWidth);

            // The starting values bound the result: a sample above 255 cannot raise the minimum
            // past 255, nor one below -255 lower the maximum.
            float fMinHeight = 255;
            float fMaxHeight = -255;

            // Samples the centre and four corners; the level is the truncated midpoint of the
            // lowest and highest, e.g. samples spanning 40..51 give 45.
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

            Height = (int)((fMinHeight + fMaxHeight) * 0.5f);

            // Keeps Height - BaseHeight non-negative for the street points and the lot flattening.
            if (Height < (int)RWGTerrainGenerator.BaseHeight)
            {
                Height = (int)RWGTerrainGenerator.BaseHeight;
            }

            float fDisToBiomeSq;
            biomeName = RWGCore.Instance.BiomeDefinitions[RWGCore.Instance.biomeProvider.GetBiomeId((int)position.x, (int)position.y, out fDisToBiomeSq)].m_sBiomeName;
            prefabSpawnRule = hubCell.HubRule.GetRandomPrefabSpawnRule(position);

            // generateLots reads paths[0], so the streets must exist before lots are placed.
            generateMainStreet(pathMaterial, pathWidth / 2);
            generateLots(0, Height);
            prefabSpawnRule.ResetPrefabCounters();
            UpdatePathNodes();
        }

        protected void generateMainStreet(BlockValue _pathMaterial, float _pathRadius)
        {
            var width = hubSizeInCityBlocks.x * blockSize.x;
            // Point heights are Height - (BaseHeight - 1), e.g. Height 60 and BaseHeight 40 give
            // 21, one above the value SetModifiedTerrainHeight gives lot ground.
            var startPoint = new Vector3((int)position.x - width,
                (Height - ((int)RWGTerrainGenerator.BaseHeight - 1)),
                (int)position.y);
            var endPoint = new Vector3((int)position.x + width,
                (Height - ((int)RWGTerrainGenerator.BaseHeight - 1)),
                (int)position.y);

            // generateLots treats paths[0] as the main street, so this east-west path is expected
            // to be the first entry in the list.
            HubGenerationHelper.CreatePathFromTo(
                hubCell.CenterInWorld,
                startPoint,
                endPoint,
                _pathRadius,
                _pathMaterial,
                PathType.Highway,
                ref paths,
                hubCell,
                (Height - ((int)RWGTerrainGenerator.BaseHeight - 1)));

            // Together with the north-south pair this yields four exit points, one at each street
            // end.
            hubExitPoints.Add(startPoint);
            hubExitPoints.Add(endPoint);

            //North and South

            var height = hubSizeInCityBlocks.y * blockSize.y;
            var startPoint2 = new Vector3((int)position.x,
                (Height - ((int)RWGTerrainGenerator.BaseHeight - 1)),
                (int)position.y - height);
            var endPoint2 = new Vector3((int)position.x,
                (Height - ((int)RWGTerrainGenerator.BaseHeight - 1)),
                (int)position.y + height);

            HubGenerationHelper.CreatePathFromTo(
                hubCell.CenterInWorld,
                startPoint2,
                endPoint2,
                _pathRadius,
                _pathMaterial,
                PathType.Highway,
                ref paths,
                hubCell,
                (Height - ((int)RWGTerrainGenerator.BaseHeight - 1)));

            hubExitPoints.Add(startPoint2);
            hubExitPoints.Add(endPoint2);

        }

        protected void generateLots(int _padding, int _worldHeight)
        {
            usedPrefabs = new Dictionary<string, int>();


            var doubleSide = false;
            int padding = _padding;
            // Only the east-west street is used; lots are placed around its midpoint.
            PathAbstract mainStreet = paths[0];
            var pt = mainStreet.Points[0];
            var xLevel = pt.Point.x;
            pt = mainStreet.Points[mainStreet.Points.Count - 1];
            doubleSide = !(xLevel == pt.Point.x);
            var rndForSide = new Random(seed + mainStreet.BoundingBox.center.GetHashCode());
            // Seeded from the hub seed and street centre, so the same hub always makes the same
            // lot choices.
            var rndForNeighbor = new Random(seed + mainStreet.BoundingBox.center.GetHashCode() + 1);

            Vector2 roadMidPoint =
                (mainStreet.Points[0].Point + mainStreet.Points[mainStreet.Points.Count - 1].Point) / 2f;
            // Truncated to whole coordinates so lot rectangles start on integer positions.
            roadMidPoint = new Vector2((int)roadMidPoint.x, (int)roadMidPoint.y);



            Vector3i lotSize = Vector3i.zero;
            bool wasFourBlocked = false;


            // Diagonal corners at street radius, in order up-right, down-right, up-left,
            // down-left; the loop index later picks the matching shift in generateLot.
            var cornerOffset = new[] {
                (Vector2.right + Vector2.up) * mainStreet.Radius,
                (Vector2.right + Vector2.down) * mainStreet.Radius,
                (Vector2.left + Vector2.up) * mainStreet.Radius,
                (Vector2.left + Vector2.down) * mainStreet.Radius
            };

            float nextSeedTest = 1f;
            Vector2 high = Vector2.zero;
            for (int i = 0; i < 4; i++)
            {
                // The first corner is always tried; each later one passes only if a random draw is
                // below nextSeedTest, which shrinks by 0.75 per passing attempt, giving odds 0.75
                // then 0.5625 then about 0.42.
                if(i > 0 )
                    if (rndForNeighbor.NextDouble() < nextSeedTest)
                {

                }
                else
                {
                    continue;
                }

                if (MaxLots == 0)
                {
                    break;
                }

                // Counted before the prefab lookup, so an attempt that finds no prefab still uses
                // up a lot and lowers the odds.
                MaxLots--;

                nextSeedTest *= 0.75f;
                
                var offset = cornerOffset[i];
                var prefabRule = prefabSpawnRule.GetRandomPrefab(roadMidPoint + offset, HubCell.TownshipType.Rural,
                    HubCell.LotType.Any,
                    string.Empty);
               if (prefabRule == null)
               {
                   continue;
               }
                var prefabName = prefabRule.Name;
                var prefab = RWGRules.Instance.GetPrefab(prefabName);
                lotSize = prefab.size;




                // Rotations 1 and 3 turn the prefab a quarter, so its footprint swaps x and z.
                if (prefab.rotationToFaceNorth == 1 || prefab.rotationToFaceNorth == 3)
                {
                    lotSize = new Vector3i(prefab.size.z, prefab.size.y, prefab.size.x);
                }

                offset = cornerOffset[i];
                high = new Vector2(lotSize.x, lotSize.z);


                generateSingleLot(_worldHeight, prefabName, lotSize, roadMidPoint, offset, padding, i);
            }

        }

        protected void generateSingleLot(int _worldHeight, string prefabName, Vector3i prefabSize, Vector2 centerOfRoadMidPoint, Vector2 offset, int padding, int index)
        {
            
                // Padding is always passed as 0 here.
                generateLot(_worldHeight, prefabName, prefabSize, centerOfRoadMidPoint, offset, 0, index);
                
            
        }

        protected void generateLot(int _worldHeight, string prefabName, Vector3i prefabSize, Vector2 centerOfRoadMidPoint, Vector2 offset, int padding, int index)
        {

            HubCell.Lot lot = new HubCell.Lot();

            
            lot.PrefabName = prefabName;


            Vector3i rotatedPrefabSize = prefabSize;


            // The x branch below overwrites the y-based direction, so with a non-zero street
            // radius every lot takes 3 or 1; the y values stand only when offset.x is 0.
            if (offset.y > 0)
            {
                lot.RoadDirection = 2;
            }
            else if (offset.y < 0)
            {
                 lot.RoadDirection = 0;
            }

            if (offset.x > 0)
            {
                lot.RoadDirection = 3;
                // A second x/z swap, so a size already swapped for rotation 1 or 3 in generateLots
                // returns to the prefab's own axes.
                rotatedPrefabSize = new Vector3i(prefabSize.z, prefabSize.y, prefabSize.x);
            }
            else if (offset.x < 0)
            {
                lot.RoadDirection = 1;
                rotatedPrefabSize = new Vector3i(prefabSize.z, prefabSize.y, prefabSize.x);
            }



            // Shifts the start so the rectangle grows away from the street corner; e.g. midpoint
            // (100,50), radius 2, size 10 by 6, index 1 gives start (102,42) and spans y 42..48,
            // touching the corner at 48.
            var cornerOffset = new[]{
                offset,
                offset + new Vector2(0, -(rotatedPrefabSize.z)),
                offset + new Vector2(-(rotatedPrefabSize.x), 0),
                offset + new Vector2(-(rotatedPrefabSize.x), -(rotatedPrefabSize.z))
                };

            lot.Area = RectAreaOfLOT(centerOfRoadMidPoint + cornerOffset[index], rotatedPrefabSize, padding);
            lot.Height = _worldHeight;
            lot.FlattenGround = true;
            lots.Add(lot);

        }


        private Rect RectAreaOfLOT(Vector2 _startCorner, Vector3i _prefabSize, int _padding)
        {

           // _padding is not applied; the rectangle is exactly the footprint, x by z.
           return new Rect(_startCorner.x, _startCorner.y,
                (_prefabSize.x), (_prefabSize.z));



        }

        public override void SetModifiedTerrainHeight(ref float terrainHeight, int x, int z)
        {
            // Points outside every lot keep the caller's height; overlapping lots write the same
            // value.
            for (int i = 0; i < lots.Count; i++)
            {
                if (lots[i].Area.Contains(new Vector2(x, z)))
                {
                    // Height relative to the base level, e.g. Height 60 and BaseHeight 40 give 20.
                    terrainHeight = Height - (int)RWGTerrainGenerator.BaseHeight;
                    if (terrainHeight < 0)
                    {
                        terrainHeight = 0;
                    }
                }
            }
        }

        public override void Write(BinaryWriter _bw)
        {
            base.Write(_bw);
            // Count comes first so Read knows how many entries follow.
            _bw.Write(blocks.Count);
            for (int i = 0; i < blocks.Count; i++)
            {
                blocks[i].Write(_bw);
            }
        }

        public override void Read(BinaryReader _br)
        {
            base.Read(_br);
            var blocksCount = _br.ReadInt32();
            // Replaces any existing list rather than appending to it.
            blocks = new List<HubCell.Lot>();
            for (int i = 0; i < blocksCount; i++)
            {
                var b = new HubCell.Lot();
                b.Read(_br);
                blocks.Add(b);
            }
        }
    }
}
