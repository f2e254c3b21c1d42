/*
 * The game's grid: an NGUI grid whose cells ItemUI.CreatNew places by their index.
 */
public class UIExGrid : UIGrid
{
}
