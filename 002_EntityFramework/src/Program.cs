/*
 * The entry point prints, through LINQ to Entities, receipts whose Amount exceeds 8000, then waits
 * for input. The static arrays hold titles and shared details in the form Insert takes.
 */
namespace EntityFramework
{
	using System;

	class Program
	{
		// 自動作成パートで Receipt.Date は
		// 元日が指定されていたので今日にする
		private static string[] s_receiptTitles =
		{
			"パーフェクト銀行",
			"シーシャープ自動車",
			"ナルボ大学",
		};

		// シェアされる明細（ここから一部を借用して Receipt 作る）
		private static ReceiptDetail[] s_shareReceiptDetails =
		{
			new ReceiptDetail(){ Name = "チャージ", Value =  1050, Quantity = 4},
			new ReceiptDetail(){ Name = "スペシャルカクテルA", Value =  1370, Quantity = 3},
			new ReceiptDetail(){ Name = "モヒート", Value =  1370, Quantity = 1},
			new ReceiptDetail(){ Name = "ドライフルーツ", Value =   800, Quantity = 1},
			new ReceiptDetail(){ Name = "スペシャルカクテルB", Value =  1580, Quantity = 2},
			new ReceiptDetail(){ Name = "チョコレート", Value =   700, Quantity = 1},
			new ReceiptDetail(){ Name = "ミックスナッツ", Value =   600, Quantity = 1},
		};

		/// <summary>
		/// Entity Framework（LINQ to Entities）
		/// （要dll）EntityFramework
		///           Microsoft.Threading.Tasks
		///           Microsoft.Threading.Tasks.Extensions
		/// （要追加参照）System.ComponentModel.DataAnnotations
		///               System.Data.Entity
		///               System.Runtime.Serialization
		/// </summary>
		static void Main(string[] args)
		{
			// The filter is strictly greater. A receipt built from shared items 0-2 has 4200 +
			// 4110 + 1370 = 9680 and is listed.
			var border_amount = (decimal)8000;
			var exapmle = new Exapmle_LINQtoEntities();
			exapmle.Select(border_amount);

			// Keeps the console window open until Enter is pressed.
			Console.ReadLine();
		}
	}
}
