<%@ Page Language="C#" AutoEventWireup="false" Inherits="CaldaLor.Controller.guestbookmanage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>留言管理</title></head>
<body>
<h1><%: sortinfo.name %>留言管理</h1>
<form method="post">
<table>
<tr><th>选择</th><th>标题</th><th>留言人</th><th>时间</th><th>状态</th><th>操作</th></tr>
<% foreach (var item in guestbooklist) { %>
<tr>
  <td><input type="checkbox" name="chkid" value="<%= item.id %>" /></td>
  <td><%: item.title %></td>
  <td><%: item.name %></td>
  <td><%: item.postdatetime %></td>
  <td><%= item.status == 1 ? "已审核" : "待审核" %></td>
  <td><a href="guestbookadd.aspx?id=<%= item.id %>">回复</a></td>
</tr>
<% } %>
</table>
<p><input type="submit" value="删除选中" /></p>
</form>
</body>
</html>
