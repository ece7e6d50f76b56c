<%@ Page Language="C#" AutoEventWireup="false" Inherits="CaldaLor.Controller.guestbookadd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>回复留言</title></head>
<body>
<h1><%: sortinfo.name %>：<%: guestbookinfo.title %></h1>
<p>留言人：<%: guestbookinfo.name %> 性别：<%: guestbookinfo.sex %> 身份证：<%: guestbookinfo.idcard %></p>
<p>电话：<%: guestbookinfo.phone %> 邮箱：<%: guestbookinfo.email %> 单位：<%: guestbookinfo.company %></p>
<p>时间：<%: guestbookinfo.postdatetime %></p>
<p><%: guestbookinfo.content %></p>
<form method="post">
<p>回复：<textarea name="reply"><%: guestbookinfo.reply %></textarea></p>
<p>状态：<select name="status">
  <option value="0"<%= guestbookinfo.status == 0 ? " selected" : "" %>>待审核</option>
  <option value="1"<%= guestbookinfo.status == 1 ? " selected" : "" %>>已审核</option>
</select></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
