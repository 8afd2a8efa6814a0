// Stand-in for 2D Toolkit's sprite collection, which ISpriteCollectionForceBuild names; empty.
public class tk2dSpriteCollectionData
{
}
