/*
 * Reads receipts above an amount through the EntityClient provider with Entity SQL, printing each
 * receipt and then running a second query for that receipt's details inside the same loop. Select
 * opens the one shared connection at its start and closes it at its end, and both readers run on
 * that connection.
 */
namespace EntityFramework
{
	using System;
	using System.Data.Entity.Core.EntityClient;

	class Exapmle_EntityClient
	{
		/// <summary>
		/// Built from the named connection string, so the model and store come from configuration;
		/// it is opened and closed inside Select rather than here.
		/// </summary>
		private EntityConnection m_entityConnection = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Exapmle_EntityClient()
		{
			// 接続文字列の登録名で生成する
			this.m_entityConnection = new EntityConnection("Name=ReceiptModelContainer");
		}
		
		/// <summary>
		/// Select  ：条件で選択
		/// </summary>
		public void Select(decimal borderAmount)
		{
			// 通知表示
			Console.WriteLine("Select (Border Amount = {0})", borderAmount);

			// テーブル取得開始
			this.m_entityConnection.Open();

			// eSql を作成（境界金額はパラメータで渡す）
			var receipts_esql = "select value receipt"
				+ " from ReceiptModelContainer.Receipts as receipt"
				+ " where receipt.Amount>@borderAmount";

			// Command 生成
			var receipts_command = new EntityCommand(receipts_esql, this.m_entityConnection);
			// The name is given without the @ and binds to @borderAmount, so the amount travels as
			// a parameter rather than as text in the query.
			receipts_command.Parameters.AddWithValue("borderAmount", borderAmount);

			// 複数行でキーに順次アクセス
			var receipts_data_reader = receipts_command.ExecuteReader(
				System.Data.CommandBehavior.SequentialAccess);

			// レシートの走査
			while (receipts_data_reader.Read())
			{
				// レシートID
				var receipt_id = (int)receipts_data_reader["ID"];

				// 全文字列の通知表示
				Console.WriteLine("____Receipt[{0}] {1:yyyy/MM/dd} - {2} {3}",
					receipt_id,
					receipts_data_reader["Date"],
					receipts_data_reader["Title"],
					receipts_data_reader["Amount"]);

				// navigate follows the ReceiptReceiptDetail relationship from a detail to its
				// Receipt end, so for receipt_id 3 only details whose parent receipt has ID 3
				// match.
				var receipt_details_esql = "select value receiptDetail"
						+ " from ReceiptModelContainer.ReceiptDetails as receiptDetail"
						+ " where navigate("
						+ "receiptDetail, ReceiptModel.ReceiptReceiptDetail, Receipt, ReceiptDetail).ID = @receiptId";

			// Command 生成
			var receipt_details_command = new EntityCommand(receipt_details_esql, this.m_entityConnection);
			// Rebound for each outer row, so every receipt gets its own detail query.
			receipt_details_command.Parameters.AddWithValue("receiptId", receipt_id);

			// 複数行でキーに順次アクセス
			var receipt_details_data_reader = receipt_details_command.ExecuteReader(
				System.Data.CommandBehavior.SequentialAccess);

			// 明細の走査
			while (receipt_details_data_reader.Read())
			{
				// 全文字列の通知表示
				Console.WriteLine("    ____Detail[{0}] {1}({2}) * {3} = {4}",
					receipt_details_data_reader["ID"],
					receipt_details_data_reader["Name"],
					receipt_details_data_reader["Value"],
					receipt_details_data_reader["Quantity"],
					receipt_details_data_reader["Price"]);
			}
			}

			// テーブル取得終了
			this.m_entityConnection.Close();
		}
	}
}
