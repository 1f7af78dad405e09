/// <summary>
/// Holds one drop entry: an item ID, its drop rate and loop count.
/// </summary>
public class DropItemDataList{
	//アイテムID
	public int ID;

	//ドロップ率
	public int Par;

	//出現エリアから何周したか
	public int loopCount;
	public DropItemDataList(int ID,int Par,int loopCount){
		this.ID = ID;
		this.Par = Par;
		this.loopCount = loopCount;
	}
}
