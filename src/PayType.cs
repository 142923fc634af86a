/// <summary>
/// 计费点，值就是 PayData 的 ID
/// </summary>
public enum PayType {
	CoinGift = 1,
	JewelGift = 2,
	PowerGift = 3,
	DiscountGift = 4,
	LevelGift = 5,
	FreeLevelGift = 6,
	OneKey2FullPet = 7,
	NewPlayerGift = 8,
	DoubleCoinGift = 9,
	CharactersGift = 10,
	OneKey2FullLV = 12,
	FreeReborn = 13,
	Reborn = 14
}
