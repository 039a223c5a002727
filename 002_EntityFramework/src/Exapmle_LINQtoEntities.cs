/*
 * Holds one ReceiptModelContainer for the object's lifetime and runs LINQ to Entities work against
 * it, plus two standalone console experiments. Select, Update and Delete filter Receipts by Amount
 * greater than a border, and Update and Delete change the tracked entities before one SaveChanges.
 * Insert builds new receipts from a shared detail list and saves them together. Entities loaded by
 * one call stay tracked by the same context in later calls.
 */
namespace EntityFramework
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Data.Entity;

	partial class Exapmle_LINQtoEntities
	{
		// database context
		private ReceiptModelContainer m_container;

        public Exapmle_LINQtoEntities()
		{
            // Shared by every query method, so changes made in one method are saved by whichever
            // SaveChanges runs next.
            this.m_container = new ReceiptModelContainer();
		}

		/// <summary>
		/// CallerMemberName = 呼び出し元のメンバー名
		/// CallerFilePath   = 呼び出し元ファイル名
		/// CallerLineNumber = 呼び出し元行情報
		/// </summary>
		/// <param name="message">トレースメッセージ</param>
		public void TraceMessage(string message,
			           [CallerMemberName  ] string callerMemberName = "",
					   [CallerFilePath    ] string callerFilePath   = "",
					   [CallerLineNumber  ] int    callerLineNumber  = 0)
		{
			// The compiler fills the three caller parameters at each call site; passing them
			// explicitly overrides those values.
			Console.WriteLine("message = {0}", message);
			Console.WriteLine("caller Member = {0} / File = {1} / Line = {2}",
				callerMemberName, callerFilePath, callerLineNumber);
		}

		/// <summary>
		/// foreach でキャプチャーされる変数の実験
		/// </summary>
		public void ForeachTest()
		{
			// テキスト配列準備
			var text_array = new string[]{ "a", "b", "c" };

			// アクションリスト準備
			Action action_list = null;

			// Each iteration has its own text variable, so every lambda captures a different value
			// and the combined delegate prints a, b, c in the order they were added with +=.
			foreach (var text in text_array)
			{
				// アクション準備
				Action act = () =>
				{
					// テキストを出力する
					Console.WriteLine(text);
				};

				// アクションをアクションリストに追加
				action_list += act;
			}

			// アクションリストを実行
			action_list();
		}

		/// <summary>
		/// クエリ実験
		/// </summary>
		public void Select(decimal borderAmount)
		{
			Console.WriteLine("Select (Border Amount = {0})", borderAmount);

			// Iquerel を生成
			var receipts = this.m_container.Receipts.Where(receipt => receipt.Amount > borderAmount);

			// SQL 文確認
			var sql_code = receipts.ToString();
			// ToString on the query returns the generated SQL without running it; the database is
			// first hit when the foreach below enumerates.
			Console.WriteLine("\nSQL = {0}", sql_code);

			// SQL の実行時文字列確認
			var database_text = this.m_container.Database.ToString();
			Console.WriteLine("DatabaseText = {0}", database_text);

			// レシートの走査
			foreach (var receipt in receipts)
			{
				Console.WriteLine("\n____Receipt[{0}] {1:yyyy/MM/dd} - {2} {3}",
					receipt.ID, receipt.Date,
					receipt.Title, receipt.Amount);

				// 明細の走査
				foreach (var detail in receipt.ReceiptDetails)
				{
					// The details come from the receipt's virtual navigation collection, filled
					// per receipt while iterating.
					Console.WriteLine("    ____Detail[{0}] {1}({2}) * {3} = {4}",
						detail.ID, detail.Name,
						detail.Value, detail.Quantity, detail.Price);
				}
			}
		}

		/// <summary>
		/// データ挿入
		/// </summary>
		public void Insert(string[] receiptTitles, ReceiptDetail[] shareReceiptDetails, int receiptDetailCount)
		{
			// Details are taken from shareReceiptDetails in a rolling order. With 7 shared details
			// and receiptDetailCount 3, the first receipt gets items 0-2, the second 3-5, and the
			// third 6, 0, 1. Price is Value times Quantity, such as 1050 * 4 = 4200, and Amount is
			// the sum of the Prices. An empty shared array with a positive count fails on the
			// first index.
			Console.WriteLine("Insert (Receipt Count = {0})", receiptTitles.Length);

			// 支払い日は今日
			var today = DateTime.Today;

			// 明細の開始インデックスを初期化
			var start_index = 0;

			// シェア明細リストの走査
			foreach (var receiptTitle in receiptTitles)
			{
				// 今日の支払いリスト（Receipt）
				var receipt = new Receipt()
				{
					Date  = today,
					Title = receiptTitle
				};

				// 支払い金額を初期化
				var receiptAmount = (decimal)0;

				// 支払いの明細はシェア明細リストからもってくる
				for (var i = 0; i < receiptDetailCount; i++)
				{
					// シェアされた明細
					var shareReceiptDetail = shareReceiptDetails[start_index];

					// 明細を生成
					var receiptDetail = new ReceiptDetail()
					{
						Name     = shareReceiptDetail.Name,
						Value    = shareReceiptDetail.Value,
						Quantity = shareReceiptDetail.Quantity
					};

					// 価格を計算
					receiptDetail.Price = receiptDetail.Value * receiptDetail.Quantity;

					// 支払いリストに明細を登録
					receipt.ReceiptDetails.Add(receiptDetail);

					// Receipt 金額に明細を加算
					receiptAmount += receiptDetail.Price;

					// シェア明細リストの明細開始インデックスを進める
					start_index++;
					// Wraps to the start so the count per receipt may exceed the remaining shared
					// items.
					if (start_index >= shareReceiptDetails.Length)
					{
						start_index = 0;
					}
				}

				// 金額を設定
				receipt.Amount = receiptAmount;

				// 支払いリストを登録
				this.m_container.Receipts.Add(receipt);
			}

			// データベース変更保存
			this.m_container.SaveChanges();
		}

		/// <summary>
		/// データ更新
		/// </summary>
		public void Update(decimal borderAmount, string maxPriceMark)
		{
			// For each receipt over the border, this finds the detail with the highest Price and
			// prefixes its Name with the mark. Because the test is a strict <, the first detail
			// met among equal maxima is the one marked. Running it again adds the mark again.
			Console.WriteLine("Update (Border Amount = {0}, Max Price Mark = {1})",
				borderAmount, maxPriceMark);

			// Iquerel を生成
			var receipts = this.m_container.Receipts.Where(receipt => receipt.Amount > borderAmount);

			// レシートの走査
			foreach (var receipt in receipts)
			{
				// 見つかった最大金額の明細
				ReceiptDetail maxPriceReceiptDetail = null;

				// 明細の走査
				foreach (var detail in receipt.ReceiptDetails)
				{
					// 未検出または最大額以上の明細
					if (maxPriceReceiptDetail == null || maxPriceReceiptDetail.Price < detail.Price)
					{
						// 見つかった最大金額の明細
						maxPriceReceiptDetail = detail;
					}
				}

				// Receipts without details leave this null and are skipped.
				if (maxPriceReceiptDetail != null)
				{
					// 明細の最高金額項目に指定文字を付加
					maxPriceReceiptDetail.Name = maxPriceMark + maxPriceReceiptDetail.Name;
				}
			}

			// データベース変更保存
			this.m_container.SaveChanges();
		}

		/// <summary>
		/// データ削除
		/// </summary>
		public void Delete(decimal borderAmount)
		{
			// The detail collection is copied with ToArray before removing, so removals that alter
			// the navigation collection do not disturb the loop over it.
			Console.WriteLine("Delete (Border Amount = {0})", borderAmount);

			// Iquerel を生成
			var receipts = this.m_container.Receipts.Where(receipt => receipt.Amount > borderAmount);

			// 見つけた Receipt を走査
			foreach (var receipt in receipts)
			{
				// 明細を先に削除する
				foreach (var receiptDetail in receipt.ReceiptDetails.ToArray())
				{
					// 明細を削除（receipt 削除の前に必要）
					this.m_container.ReceiptDetails.Remove(receiptDetail);
				}

				// Receipt 削除
				this.m_container.Receipts.Remove(receipt);
			}

			// データベース変更保存
			this.m_container.SaveChanges();
		}
	}
}
