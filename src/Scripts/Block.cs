/*
 * Builds a block's emission texture from randomly chosen cell tiles. Start sizes both grids from
 * blockSizeX and blockSizeZ, and DecideCells puts one random value, 1 or 2, into each cell's set.
 * Each cell's tile is then copied into its own square of one combined texture, which becomes the
 * renderer material's _EmissionMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Block : MonoBehaviour
{
    public int positionX;
    public int positionZ;
    public int blockSizeX;
    public int blockSizeZ;
    public int cellSize;
    public int type = 1;
    private System.Random random = new System.Random();
    /// <summary>
    /// One set of candidate values per cell; only cells whose set holds exactly one value get a
    /// tile.
    /// </summary>
    public HashSet<int>[,] blockCellsDecide;
    public GameObject[,] blockCells;
    public int texturePixelSize;
    public Texture2D texture;
    public Texture2D texture0;
    public Texture2D texture1;
    public Texture2D texturePlain;
    public GameObject cellPrefab0;
    public GameObject cellPrefab1;
    public GameObject cellPrefabPlain;


        void DecideCells(HashSet<int>[,] blockCellsDecide, int type)
        {
            for (int i = 0; i < blockCellsDecide.GetLength(0); i++)
            {
                for (int j = 0; j < blockCellsDecide.GetLength(1); j++)
                {
                    // Next(2) yields 0 or 1, so each cell gets 1 or 2.
                    int cell = random.Next(2)+1;
                    blockCellsDecide[i, j] = new HashSet<int>();
                    blockCellsDecide[i, j].Add(cell);
                }
            }
        }

        void Start()
        {
            blockCellsDecide = new HashSet<int>[blockSizeX, blockSizeZ];
            blockCells = new GameObject[blockSizeX, blockSizeZ];
            DecideCells(blockCellsDecide, type);
            
            // One texturePixelSize square per cell; for example, a 4 by 3 block with 16-pixel
            // tiles gives a 64 by 48 texture.
            texture = new Texture2D(blockSizeX*texturePixelSize, blockSizeZ*texturePixelSize);

            for(int i=0;i<blockCellsDecide.GetLength(0);i++){
                for(int j=0;j<blockCellsDecide.GetLength(1); j++){
                    if(blockCellsDecide[i,j].Count == 1){
                        foreach(int k in blockCellsDecide[i,j]){
                            switch(k){
                                case 1:
                                // Copies the whole tile to pixel (i × texturePixelSize, j ×
                                // texturePixelSize). Graphics.CopyTexture needs the source and
                                // destination in compatible formats.
                                Graphics.CopyTexture(texture1,0,0, 0,0, texturePixelSize,texturePixelSize, texture,0,0, i * texturePixelSize, j * texturePixelSize);
                                break;
                                case 2:
                                Graphics.CopyTexture(texture0,0,0, 0,0, texturePixelSize,texturePixelSize, texture,0,0, i * texturePixelSize, j * texturePixelSize);
                                break;
                                // Any value other than 1 or 2 falls back to the plain tile.
                                default:
                                Graphics.CopyTexture(texturePlain,0,0, 0,0, texturePixelSize,texturePixelSize, texture,0,0, i * texturePixelSize, j * texturePixelSize);
                                break;
                            }
                            gameObject.GetComponent<Renderer>().material.SetTexture("_EmissionMap", texture);
                        }
                    }
                }
            }
        }

        // Update is called once per frame
        void Update()
        {
            
        }
}
