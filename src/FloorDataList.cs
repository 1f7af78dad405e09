/// <summary>
/// Pairs a floor ID with a data index; CompareReartyAsc orders instances by ascending dataIndex for
/// sorting, putting nulls first and treating two nulls as equal.
/// </summary>
public class FloorDataList{
	//外画像のフロアID
	public int floorID;

	//フロアデータのインデックス
	public int dataIndex;
	public FloorDataList(int floorID,int dataIndex){
		this.floorID = floorID;
		this.dataIndex = dataIndex;
	}
	
	/**
    * @brief 昇順にソート
    * 比較用メソッド
    * @param[out] none
    * @return 並び替え順序
    */
    public static int CompareReartyAsc( FloorDataList a, FloorDataList b )
    {
		if(a == null)
		{
			if(b == null) {return 0;}
			return -1;
		}
		if(b== null) {return 1;}
        return a.dataIndex.CompareTo( b.dataIndex );
    }
}
